/*
 * Starts a program under the token of the desktop shell's process, and falls back to a plain
 * Process.Start when that fails. CreateProcessAsUser first tries StartWithShellToken, which goes
 * from the shell window to its process and then to that process's token. It duplicates the token
 * as a primary token and passes it to CreateProcessWithTokenW. A null result or an exception from
 * that path sends the caller to the fallback, which runs the program with this process's own
 * token. Every handle opened along the way is closed in finally blocks.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using NLog;

namespace GoPxLNETCommon.Model
{
    /// <summary>
    /// Starts programs as the user of the desktop shell.
    /// </summary>
    public static class UserAccount
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// OpenProcessToken needs a process handle that has query-information access, and this is
        /// the only right requested.
        /// </summary>
        private const uint ProcessQueryInformation = 0x0400;
        /// <summary>
        /// The shell's token is opened only so that it can be duplicated.
        /// </summary>
        private const uint TokenDuplicate = 0x0002;
        // TOKEN_ASSIGN_PRIMARY | TOKEN_DUPLICATE | TOKEN_QUERY | TOKEN_ADJUST_DEFAULT | TOKEN_ADJUST_SESSIONID
        private const uint PrimaryTokenAccess = 0x0001 | 0x0002 | 0x0008 | 0x0080 | 0x0100;
        /// <summary>
        /// These are values of the Windows SECURITY_IMPERSONATION_LEVEL and TOKEN_TYPE
        /// enumerations, because CreateProcessWithTokenW needs a primary token.
        /// </summary>
        private const int SecurityImpersonation = 2;
        private const int TokenPrimary = 1;
        private const uint CreateNewConsole = 0x00000010;
        private const uint CreateNoWindow = 0x08000000;

        /// <summary>
        /// Starts the program with the token of the desktop shell, i.e. as the logged-on user
        /// without the administrative rights of an elevated caller, so that the files it writes
        /// stay the user's. Where that token cannot be used (not elevated, no shell, not Windows)
        /// the program starts as this process does. isConsole shows its console window.
        /// </summary>
        public static Process CreateProcessAsUser(string file, string arguments, bool isConsole)
        {
            // The P/Invoke path runs only on Windows; on other systems the program goes straight
            // to Process.Start.
            if (OperatingSystem.IsWindows())
            {
                try
                {
                    // A null result means the token path could not be used and the failure is
                    // already logged, so the program falls through to Process.Start.
                    var process = StartWithShellToken(file, arguments, isConsole);
                    if (process != null) return process;
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, $"Failed to start {file} as the shell's user.");
                }
            }
            // The fallback runs with this process's token, so an elevated caller's rights pass to
            // the child.
            return Process.Start(new ProcessStartInfo(file, arguments) { CreateNoWindow = !isConsole });
        }

        private static Process StartWithShellToken(string file, string arguments, bool isConsole)
        {
            IntPtr shellWindow = GetShellWindow();
            // With no shell window (for example, no desktop in this session) there is no token to
            // borrow.
            if (shellWindow == IntPtr.Zero) return null;
            GetWindowThreadProcessId(shellWindow, out uint shellProcessId);

            IntPtr shellProcess = IntPtr.Zero, shellToken = IntPtr.Zero, token = IntPtr.Zero;
            try
            {
                shellProcess = OpenProcess(ProcessQueryInformation, false, shellProcessId);
                // The || chain stops at the first failing step, and GetLastWin32Error reports that
                // step's error. Handles that were never opened stay zero and are skipped in the
                // outer finally.
                if (shellProcess == IntPtr.Zero || !OpenProcessToken(shellProcess, TokenDuplicate, out shellToken) ||
                    !DuplicateTokenEx(shellToken, PrimaryTokenAccess, IntPtr.Zero, SecurityImpersonation, TokenPrimary, out token))
                {
                    Logger.Warn($"No shell token to start {file}: {new Win32Exception(Marshal.GetLastWin32Error()).Message}");
                    return null;
                }

                // Windows reads cb to learn the structure's size; every other field keeps its zero
                // or null default.
                var startupInfo = new StartupInfo { cb = Marshal.SizeOf<StartupInfo>() };
                // The file path is quoted so that a path with spaces stays one argument; for
                // example, C:\My Tools\a.exe with arguments -x becomes "C:\My Tools\a.exe" -x.
                var commandLine = new StringBuilder($"\"{file}\" {arguments}");
                if (!CreateProcessWithTokenW(token, 0, file, commandLine, isConsole ? CreateNewConsole : CreateNoWindow, IntPtr.Zero,
                        Path.GetDirectoryName(file), ref startupInfo, out ProcessInformation info))
                {
                    Logger.Warn($"Starting {file} with the shell token failed: {new Win32Exception(Marshal.GetLastWin32Error()).Message}");
                    return null;
                }
                try
                {
                    // The thread and process handles from the call are closed whether or not the
                    // lookup by id succeeds.
                    return Process.GetProcessById(info.dwProcessId);
                }
                finally
                {
                    CloseHandle(info.hThread);
                    CloseHandle(info.hProcess);
                }
            }
            finally
            {
                // Handles are closed in reverse order of opening, and the zero checks cover an
                // early return.
                if (token != IntPtr.Zero) CloseHandle(token);
                if (shellToken != IntPtr.Zero) CloseHandle(shellToken);
                if (shellProcess != IntPtr.Zero) CloseHandle(shellProcess);
            }
        }

        /// <summary>
        /// The fields follow STARTUPINFOW in order, and the Unicode CharSet marshals the strings as
        /// wide, matching CreateProcessWithTokenW.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct StartupInfo
        {
            public int cb;
            public string lpReserved;
            public string lpDesktop;
            public string lpTitle;
            public int dwX, dwY, dwXSize, dwYSize, dwXCountChars, dwYCountChars, dwFillAttribute, dwFlags;
            public short wShowWindow, cbReserved2;
            public IntPtr lpReserved2, hStdInput, hStdOutput, hStdError;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct ProcessInformation
        {
            public IntPtr hProcess;
            public IntPtr hThread;
            public int dwProcessId;
            public int dwThreadId;
        }

        [DllImport("user32.dll")]
        private static extern IntPtr GetShellWindow();

        [DllImport("user32.dll", SetLastError = true)]
        private static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint processId);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern IntPtr OpenProcess(uint access, bool inheritHandle, uint processId);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool OpenProcessToken(IntPtr process, uint access, out IntPtr token);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool DuplicateTokenEx(IntPtr token, uint access, IntPtr attributes, int impersonationLevel, int tokenType,
            out IntPtr newToken);

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool CreateProcessWithTokenW(IntPtr token, uint logonFlags, string applicationName, StringBuilder commandLine,
            uint creationFlags, IntPtr environment, string currentDirectory, ref StartupInfo startupInfo, out ProcessInformation processInformation);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr handle);
    }
}
