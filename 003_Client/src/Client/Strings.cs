namespace Client
{
    /// <summary>
    /// Messages of the passport text list (ucPassportText).
    /// </summary>
    internal static class Strings
    {
        public static string ERROR_FONTSIZE_SIZE = "The font size must be a number of 1 or more.";
        public static string ERROR_TEXT_EMPTY = "Please enter the text.";
        public static string SELECT_NONE = "Please select a text item.";
        public static string CONFIRM_DELETE = "Are you sure you want to delete ?";
        public static string SELECT_UP_NONE = "The first item cannot be moved up.";
        public static string SELECT_DOWN_NONE = "The last item cannot be moved down.";
    }
}
