/*
 * Moves this process onto the console of the process named by the first argument, then raises a
 * console control event there; the exit code is 0 or the Win32 error of the first call that
 * failed.
 */
using System.Globalization;
using System.Runtime.InteropServices;

namespace li.zalronex.client.sigintHandler
{
    class Program
    {
        static int Main(string[] args)
        {
            int consolePid = int.Parse(args[0], CultureInfo.InvariantCulture);
            int targetPid = int.Parse(args[1], CultureInfo.InvariantCulture);

            // A process can hold only one console, so AttachConsole would fail while the inherited
            // one is still attached.
            NativeWindows.FreeConsole();
            if (!NativeWindows.AttachConsole((uint)consolePid) || !NativeWindows.SetConsoleCtrlHandler(null, true) || !NativeWindows.GenerateConsoleCtrlEvent(0u, (uint)targetPid))
            {
                return Marshal.GetLastWin32Error();
            }
            return 0;
        }
    }
}
