using System.Drawing;

namespace TeldaLin.Assist.Client.Properties
{
    /// <summary>
    /// The program's icons. The original images are not in this repository: each is a blank
    /// placeholder of the original's size.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap error16gif { get { return new Bitmap(16, 16); } }
        internal static Bitmap information16gif { get { return new Bitmap(16, 16); } }
        internal static Bitmap warning16gif { get { return new Bitmap(16, 16); } }
        internal static Bitmap repair16gif { get { return new Bitmap(16, 16); } }
        internal static Bitmap blocked24 { get { return new Bitmap(24, 24); } }
        internal static Bitmap success24 { get { return new Bitmap(24, 24); } }
    }
}
