namespace Client
{
    public struct Win32Rect
    {
        public int Left;                             //x position of upper-left corner
        public int Top;                              //y position of upper-left corner
        public int Right;                            //x position of lower-right corner
        public int Bottom;                           //y position of lower-right corner
        /// <summary>
        /// Derived from the edges, so Left 10 and Right 110 give Width 100; swapped edges give a
        /// negative value.
        /// </summary>
        public int Width { get { return Right - Left; } }
        public int Height { get { return Bottom - Top; } }
    }
}
