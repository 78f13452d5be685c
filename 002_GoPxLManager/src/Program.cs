using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Security.Principal;
using System.Text;
using GoPxLManager.Model;
using NLog;

namespace GoPxLManager
{
    /// <summary>
    /// The Manager's start. A launch while another copy runs hands its argument to that copy over
    /// the activation pipe: "1,&lt;file&gt;" to open a file (or only to activate it), "2" for a
    /// restart, after which the running copy ends and this one takes its place. Otherwise the
    /// config is loaded, the licensing runtime checked and the tray run until Exit.
    /// </summary>
    public static class Program
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public const string ApplicationName = "GoPxL Manager";

        /// <summary>
        /// The argument of an elevated restart (RestartAsAdmin).
        /// </summary>
        private const string RestartArgument = "restart";
        private const int RestartWait = 30000; // (ms)

        private static AppContext _context;

        public static GoPxLConfig Config { get; internal set; }

        /// <summary>
        /// Set once at start; false until then.
        /// </summary>
        public static bool IsAdmin { get; private set; }

        /// <summary>
        /// "-debug": instances are started with debug output.
        /// </summary>
        public static bool IsDebug { get; private set; }

        /// <summary>
        /// App.config's "RequirePassword" is "true": Settings offers the password requirement.
        /// </summary>
        public static bool IsRequirePasswordEnabled => ConfigurationManager.AppSettings["RequirePassword"] == "true";

        /// <summary>
        /// Arguments: a file to open, "restart", and the switches "-silent" (no dialogs or
        /// notifications), "-debug" and "-console" (instance programs show their console).
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            var isSilent = false;
            var isConsole = false;
            var isRestart = false;
            var executeApp = "";
            foreach (var arg in args)
            {
                switch (arg.ToLower())
                {
                    case "-silent":
                        isSilent = true;
                        break;
                    case "-debug":
                        IsDebug = true;
                        break;
                    case "-console":
                        isConsole = true;
                        break;
                    case RestartArgument:
                        isRestart = true;
                        break;
                    default:
                        executeApp = arg;
                        break;
                }
            }

            Logger.Info($"Starting {ApplicationName} with arguments \"{string.Join(" ", args)}\".");
            if (HandToRunningCopy(isRestart ? "2" : "1," + executeApp))
            {
                if (!isRestart) return;
                WaitForOtherCopies();
            }

            IsAdmin = new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
            var storageLocation = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\GoPxL";
            Directory.CreateDirectory(storageLocation);
            Config = new GoPxLConfig(storageLocation).LoadFromJson();
            LicenseManager.Instance.Create();

            System.Windows.Forms.Application.EnableVisualStyles();
            _context = new AppContext(storageLocation, isSilent, isConsole, executeApp);
            System.Windows.Forms.Application.Run(_context);
            Logger.Info($"{ApplicationName} exited.");
        }

        /// <summary>
        /// Ends the program: the tray's cleanup runs first. Before the tray exists, the process
        /// ends at once.
        /// </summary>
        public static void Exit()
        {
            if (_context == null)
            {
                Environment.Exit(1);
            }
            _context.Exit();
        }

        public static void ActivateManager(bool settingsScreen)
        {
            _context?.ActivateManager(settingsScreen);
        }

        /// <summary>
        /// Starts the program again with administrative rights; that copy asks this one to end.
        /// Declining the elevation leaves this copy running.
        /// </summary>
        public static void RestartAsAdmin()
        {
            try
            {
                // The runas verb asks for elevation and needs UseShellExecute.
                Process.Start(new ProcessStartInfo(Environment.ProcessPath, RestartArgument) { UseShellExecute = true, Verb = "runas" });
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Restarting with administrative rights failed.");
            }
        }

        /// <summary>
        /// False when no copy listens on the activation pipe. A copy of another user refuses the
        /// connection; this one then starts, and its own activation server reports it.
        /// </summary>
        private static bool HandToRunningCopy(string message)
        {
            try
            {
                using (var client = new NamedPipeClientStream(".", ProgramActivation.GoPxLManagerActivateString, PipeDirection.InOut))
                {
                    client.Connect(ProgramActivation.ConnectTimeout);
                    var bytes = new UnicodeEncoding().GetBytes(message);
                    client.Write(bytes, 0, bytes.Length);
                    client.Flush();
                }
                Logger.Info($"Handed \"{message}\" to the running {ApplicationName}.");
                return true;
            }
            catch (TimeoutException)
            {
                return false;
            }
            catch (Exception ex) when (ex is UnauthorizedAccessException || ex is IOException)
            {
                Logger.Warn(ex, "The activation pipe of a running copy could not be used.");
                return false;
            }
        }

        private static void WaitForOtherCopies()
        {
            using (var current = Process.GetCurrentProcess())
            {
                foreach (var other in Process.GetProcessesByName(current.ProcessName))
                {
                    if (other.Id != current.Id)
                    {
                        other.WaitForExit(RestartWait);
                    }
                    other.Dispose();
                }
            }
        }
    }
}
