/*
 * Imports the Win32 AllowSetForegroundWindow function, letting a given process take the
 * foreground.
 */
using Interop = System.Runtime.InteropServices;

namespace Addon.Administration
{
    public static class User32
    {
        [Interop.DllImport("user32.dll")]
        internal static extern bool AllowSetForegroundWindow(int dwProcessId);
    }
}
