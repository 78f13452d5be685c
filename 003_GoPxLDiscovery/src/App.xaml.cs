/*
 * Starts the discovery app. It reads command-line switches into local flags and can widen NLog
 * rules to debug level. Unless multi mode is requested, it allows only one running instance
 * through a named system mutex. It then builds and initializes the DiscoveryViewModel, and on exit
 * tells the view model it is closing and releases the mutex.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using GoPxLDiscovery.ViewModel;
using NLog;
using NLog.Config;

namespace GoPxLDiscovery
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App 
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private DiscoveryViewModel _discoveryViewModel;
        /// <summary>
        /// Kept static for the life of the process so the named mutex stays open, letting later
        /// instances find it by name.
        /// </summary>
        private static Mutex _appMutex;
        private static LogLevel _originalLogLevel;

        private void App_OnStartup(object sender, StartupEventArgs e)
        {
            var multiApp = false;
            var isDebug = false;
            int? timer = null, ipTimer = null; ;

            if (e.Args.Length != 0)
            {
                foreach (var arg in e.Args)
                    ParseArgument(arg, ref multiApp, ref timer, ref ipTimer, ref isDebug);

                LogManager.Configuration = LogManager.Configuration; //To apply mods in NLog log file 
            }

            Logger.Info("Starting app with arguments \"" + string.Join(" ", e.Args) + "\".");

            // Records the most verbose level currently enabled, checking from Trace downward; if
            // none of Trace to Warn is on, Error is assumed.
            _originalLogLevel = Logger.IsTraceEnabled
                ? LogLevel.Trace
                : Logger.IsDebugEnabled
                    ? LogLevel.Debug
                    : Logger.IsInfoEnabled
                        ? LogLevel.Info
                        : Logger.IsWarnEnabled
                            ? LogLevel.Warn
                            : LogLevel.Error;

            // Example: if Info is the lowest enabled level, Info > Debug holds, so every rule is
            // widened to Debug through Fatal; if Debug or Trace is already on, nothing changes.
            if (isDebug && _originalLogLevel > LogLevel.Debug)
            {
                Logger.Info("Enabling debug logs.");
                foreach (var rule in LogManager.Configuration.LoggingRules)
                    rule.SetLoggingLevels(LogLevel.Debug, LogLevel.Fatal); 
            }
            
            if (!multiApp)
            {
                // The Global\ prefix places the name in the machine-wide namespace, so instances
                // in other sessions also see it.
                var mutexName =
                    @"Global\" +
                    Assembly.GetExecutingAssembly().GetCustomAttribute<GuidAttribute>().Value;
                _appMutex = new Mutex(false, mutexName, out var createdNew);
                if (!createdNew)
                {
                    Current.Shutdown();
                    Logger.Warn("Shutdown. Another application is already running.");
                    return;
                }
            }
            
            // Subscribed only after the instance check, so a second instance that shuts down does
            // not run OnExit.
            Exit += OnExit;
            _discoveryViewModel = new DiscoveryViewModel(timer, ipTimer);
            _discoveryViewModel.Initialize();
        }

        protected virtual void OnExit(object sender, EventArgs e)
        {
            _discoveryViewModel.Closing();
            _appMutex?.Close();
            Logger.Info("Exiting app.");
        }

        /// <summary>
        /// Each argument sets at most one option, tried in the order multi, debug, timer,
        /// setipwait, with the first match returning. Matching is by case-insensitive substring, so
        /// "-Timer:500" gives pos 1 and timer 500. A value that fails int.TryParse leaves the
        /// option unchanged.
        /// </summary>
        private void ParseArgument(string arg, ref bool multiApp, ref int? timer, ref int? ipTimer, ref bool isDebug)
        {
            if (arg.ToLower().Contains("multi:true"))
            {
                multiApp = true;
                return;
            }

            if (arg.ToLower().Contains("debug:true"))
            {
                isDebug = true;
                return;
            }

            //Scanning timer
            var pos = arg.IndexOf("timer:", StringComparison.OrdinalIgnoreCase); //Case insensitive string comparison
            // 6 is the length of "timer:", so only the text after the colon is parsed.
            if (pos >= 0 && int.TryParse(arg.Substring(pos + 6), out var time))
            {
                timer = time;
                return;
            }

            //Setting IP wait period
            pos = arg.IndexOf("setipwait:", StringComparison.OrdinalIgnoreCase); //Case insensitive string comparison
            // 10 is the length of "setipwait:".
            if (pos >= 0 && int.TryParse(arg.Substring(pos + 10), out var ip))
                ipTimer = ip;
        }
    }
}
