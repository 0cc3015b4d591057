/*
 * Declares the kernel32 console functions the helper calls; SetLastError = true lets Program read
 * each failure code through Marshal.GetLastWin32Error.
 */
using System.Runtime.InteropServices;

namespace li.zalronex.client.sigintHandler
{
    internal class NativeWindows
    {
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool FreeConsole();

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool AttachConsole(uint processId);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool SetConsoleCtrlHandler(ConsoleCtrlDelegate handlerRoutine, bool add);

        /// <summary>
        /// Program passes null for this handler, which with add set to true makes the calling
        /// process ignore Ctrl+C, so the helper survives the event it raises.
        /// </summary>
        public delegate bool ConsoleCtrlDelegate(uint ctrlType);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool GenerateConsoleCtrlEvent(uint ctrlEvent, uint processGroupId);
    }
}
