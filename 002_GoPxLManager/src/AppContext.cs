using System;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Threading;
using GoPxLManager.Model;
using GoPxLManager.View;
using GoPxLManager.ViewModel;
using GoPxLNETCommon.Model;
using NLog;
using MessageBox = System.Windows.MessageBox;

namespace GoPxLManager
{
    /// <summary>
    /// The tray program: it owns the instances' control, the manager window's view model, the
    /// tray icon, the activation pipe server and the notifications, and shuts them down on exit.
    /// Activations from the pipe or the toasts arrive on other threads and are run on the UI
    /// thread.
    /// </summary>
    public class AppContext : ApplicationContext
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private readonly Dispatcher _dispatcher;
        private readonly ServiceControl _serviceControl;
        private readonly ManagerViewModel _managerViewModel;
        private readonly SettingsViewModel _settingsViewModel;
        private readonly TrayHandler _trayHandler;
        private readonly ProgramActivation _activation;
        private readonly NotificationHandler _notificationHandler;

        /// <summary>
        /// "-silent": no dialogs and no notifications.
        /// </summary>
        public static bool IsSilent { get; private set; }

        public AppContext(string storageLocation, bool isSilent, bool isConsole, string executeApp)
        {
            IsSilent = isSilent;
            _dispatcher = Dispatcher.CurrentDispatcher;
            _serviceControl = new ServiceControl(storageLocation, isConsole, Program.IsAdmin, Program.IsDebug);
            EmulatorInstances.CleanAtStart(Program.Config);
            _settingsViewModel = new SettingsViewModel(FileManager.InstancesFolder());
            _settingsViewModel.IsCrashReportingEnabled(true);
            var serviceConfig = new ServiceConfig(_serviceControl);
            var services = serviceConfig.LoadInstances(out var conversionAdminErrors);
            if (conversionAdminErrors && !IsSilent)
            {
                MessageBox.Show($"Some instance files could not be updated to the current version.{Environment.NewLine}" +
                                $"Run {Program.ApplicationName} as admin to update them.", Program.ApplicationName,
                    MessageBoxButton.OK, MessageBoxImage.Warning);
            }

            _managerViewModel = new ManagerViewModel(_serviceControl, serviceConfig, services, _settingsViewModel);
            _trayHandler = new TrayHandler();
            _activation = new ProgramActivation(this);
            _notificationHandler = new NotificationHandler(AssociationWarning());
            _managerViewModel.Start();
            if (executeApp.Length > 0)
            {
                Activate(executeApp, false);
            }
        }

        /// <summary>
        /// Called by the activation pipe server, and at start for a file argument: a restart ends
        /// this copy (the restarted one takes its place), a file (.gpsup) is emulated, otherwise
        /// the manager window is shown.
        /// </summary>
        public void Activate(string executeApp, bool isRestart)
        {
            _dispatcher.BeginInvoke(new Action(() =>
            {
                if (isRestart)
                {
                    Logger.Info("Program restart requested. Exiting.");
                    Exit();
                    return;
                }
                if (executeApp.Length > 0)
                {
                    _managerViewModel.Emulate(executeApp);
                    return;
                }
                ActivateManager(false);
            }));
        }

        public void ActivateManager(bool settingsScreen)
        {
            _dispatcher.BeginInvoke(new Action(() =>
            {
                _managerViewModel.ShowManagerWindow();
                if (settingsScreen) _managerViewModel.ShowSettingsWindow();
            }));
        }

        /// <summary>
        /// The toast's text when .gpsup files open with another installation (the toast opens the
        /// settings, where they can be associated again); otherwise empty.
        /// </summary>
        private static string AssociationWarning()
        {
            if (!ProgramAssociation.IsAssociated(out _) || ProgramAssociation.IsCurrentVersionAssociated())
                return "";
            return ".gpsup files are associated with a different installation." + Environment.NewLine +
                   "Click to open Settings and associate them with this one.";
        }

        /// <summary>
        /// Stops the process-mode instances, clears the toasts, shuts the pipe server down and
        /// ends the message loop. Windows services keep running.
        /// </summary>
        public void Exit()
        {
            _dispatcher.BeginInvoke(new Action(ExitThread));
        }

        protected override void ExitThreadCore()
        {
            Logger.Info("Exiting.");
            _managerViewModel.Shutdown();
            _serviceControl.Shutdown(true);
            _notificationHandler.PrepareForExit();
            _activation.Shutdown();
            _trayHandler.Dispose();
            Program.Config.IsFailedShutdown = false;
            Program.Config.SaveToJson();
            base.ExitThreadCore();
        }
    }
}
