/*
 * Holds a pair of integer X and Y coordinates as a small mutable value type.
 */
namespace Client
{
    using System.Runtime.CompilerServices;

    public struct Win32Point
    {
        public int X;
        public int Y;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Win32Point(int x, int y)
        {
            this.X = x;
            this.Y = y;
        }
    }
}
