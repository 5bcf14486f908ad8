namespace Client
{
    /// <summary>
    /// One text of a passport in ucPassportText's list.
    /// </summary>
    public class PassportTextData
    {
        public int TextID { get; set; }
        public string Text { get; set; }
        public string FontName { get; set; }
        public double FontSize { get; set; }
        public bool FontBold { get; set; }
        public bool FontItalic { get; set; }
        public string Color { get; set; }
        public double Left { get; set; }
        public double Top { get; set; }
        public int Direction { get; set; }
        public double Angle { get; set; }
        public string DirectionText { get; set; }
    }
}
