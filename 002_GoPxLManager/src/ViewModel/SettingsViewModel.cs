/*
 * Backs the settings dialog, whose toggles write straight into the shared Program.Config as they
 * change. Baseline values are captured in the constructor, in ShowSettingsWindow for association,
 * and by IsCrashReportingEnabled(true) for crash reporting. CanClose is true while any tracked
 * value differs from its baseline. OnClose applies the effects that live outside the config (crash
 * dumps and file association), saves the config to JSON and makes the current values the new
 * baseline, while OnCancel writes the baselines back. ShowSettingsWindow must run before any
 * member that reads _managerViewModel or _view is used.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Windows.Input;
using NLog;

using GoPxLManager.Model;
using GoPxLManager.View;
using GoPxLNETCommon.Model;
using GoPxLNETCommon.ViewModel;
using SettingsView = GoPxLManager.View.SettingsView;
using MessageBox = System.Windows.MessageBox;
using LicenseManager = GoPxLManager.Model.LicenseManager;

namespace GoPxLManager.ViewModel
{
    public class SettingsViewModel : INotifyPropertyChanged, ISettingsViewModel
    {
        /// <summary>
        /// Milliseconds that OnRunAsAdmin blocks under a wait cursor when processes are still
        /// running, before it restarts.
        /// </summary>
        public const int RestartAdminModeWait = 5000;

        private SettingsView _view;
        private IManagerViewModel _managerViewModel;
        private readonly CrashDump _crashDump;
        private ICommand _closeCommand;
        private ICommand _cancelCommand;
        private ICommand _runAsAdminCommand;
        private ICommand _installCommand;
        private ICommand _setPasswordCommand;
        private bool _originalAutoLaunch;
        private bool _originalAutoLaunchBrowser;
        /// <summary>
        /// This field gets no value in the constructor: it starts false, and only
        /// IsCrashReportingEnabled(true) or OnClose set it true.
        /// </summary>
        private bool _originalCrashReporting;
        private bool _originalNotifications;
        private bool _originalLicensingSupport;
        /// <summary>
        /// The dialog's pending association choice. It is applied only in OnClose and is reloaded
        /// from the system each time a new window opens.
        /// </summary>
        private bool _associated;
        private bool _originalAssociated;
        /// <summary>
        /// True when some association exists but not one for the current installation; it selects a
        /// different AssociateTooltip text.
        /// </summary>
        private bool _hasStaleAssociation;
        private bool _originalPasswordRequired;
        /// <summary>
        /// Snapshots of hash and salt let OnCancel undo a password that was set or removed during
        /// this session.
        /// </summary>
        private string _originalPasswordHash;
        private string _originalPasswordSalt;
        private static readonly NLog.Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// File name that OnInstall looks up in the folder of the running executable.
        /// </summary>
        private const string LicensingInstaller = "CodeMeterRuntime64.exe";

        public SettingsViewModel(string instancesFolder)
        {
            _originalAutoLaunch = Program.Config.IsAutoLaunch;
            _originalAutoLaunchBrowser = Program.Config.IsAutoLaunchBrowser;
            _originalNotifications = Program.Config.IsNotificationEnabled;
            _originalLicensingSupport = Program.Config.IsLicensingSupport;
            _originalPasswordRequired = Program.Config.IsPasswordRequired;
            _originalPasswordHash = Program.Config.PasswordHash;
            _originalPasswordSalt = Program.Config.PasswordSalt;
            _crashDump = new CrashDump(instancesFolder);
        }

        public bool IsAutoLaunch
        {
            get => Program.Config.IsAutoLaunch;
            set
            {
                Program.Config.IsAutoLaunch = value;
                OnPropertyChanged();
                OnPropertyChanged("CanClose");
                OnPropertyChanged("IsAutoLaunchBrowser");
            }
        }

        public bool IsAutoLaunchBrowser
        {
            get => Program.Config.IsAutoLaunchBrowser;
            set
            {
                Program.Config.IsAutoLaunchBrowser = value;
                OnPropertyChanged();
                OnPropertyChanged("CanClose");
            }
        }

        public bool IsCrashReporting
        {
            get => Program.Config.IsCrashReporting;
            set
            {
                Program.Config.IsCrashReporting = value;
                OnPropertyChanged();
                OnPropertyChanged("CanClose");
                OnPropertyChanged("RunAsAdminVisible");
            }
        }

        public bool IsNotificationEnabled
        {
            get => Program.Config.IsNotificationEnabled;
            set
            {
                Program.Config.IsNotificationEnabled = value;
                OnPropertyChanged();
                OnPropertyChanged("CanClose");
            }
        }

        public bool IsLicensingSupport
        {
            get => Program.Config.IsLicensingSupport;
            set
            {
                Program.Config.IsLicensingSupport = value;
                OnPropertyChanged();
                OnPropertyChanged("CanClose");
                OnPropertyChanged("CanInstall");
                OnPropertyChanged("CanEnableLicensing");
                OnPropertyChanged("LicensingTooltip");
            }
        }

        /// <summary>
        /// Only updates the pending choice; nothing on the system changes until OnClose.
        /// </summary>
        public bool IsAssociated
        {
            get => _associated;
            set
            {
                _associated = value;
                OnPropertyChanged();
                OnPropertyChanged("CanClose");
            }
        }

        public bool IsManagerPasswordFeature => Program.IsRequirePasswordEnabled;

        public bool IsPasswordRequired
        {
            get => Program.Config.IsPasswordRequired;
            set
            {
                // Writing the current value again does nothing and opens no dialog.
                if (value == Program.Config.IsPasswordRequired)
                    return;

                if (value)
                {
                    // Turning on. Require a password set first.
                    if (string.IsNullOrEmpty(Program.Config.PasswordHash))
                    {
                        // No password exists yet — force the user to set one before enabling.
                        if (!SetPassword())
                        {
                            // User cancelled. Revert the toggle.
                            OnPropertyChanged();
                            return;
                        }
                    }

                    // Reached either with a hash already stored or right after SetPassword stored
                    // one. Nothing is written to disk until OnClose.
                    Program.Config.IsPasswordRequired = true;
                    OnPropertyChanged();
                    OnPropertyChanged("CanClose");
                    OnPropertyChanged("SetPasswordButtonText");
                    OnPropertyChanged("CanSetPassword");
                }
                else
                {
                    // Turning off. Require current password to authorize the disable,
                    // if one exists — otherwise anyone could strip the requirement.
                    if (!string.IsNullOrEmpty(Program.Config.PasswordHash))
                    {
                        // Authorize shows its prompt here because
                        // Program.Config.IsPasswordRequired is still true. It also returns true
                        // without prompting when Program.IsRequirePasswordEnabled is off.
                        if (!PasswordPromptViewModel.Authorize("Disable password requirement?"))
                        {
                            OnPropertyChanged();
                            return;
                        }
                    }

                    // Disabling also discards the stored hash and salt, so turning the requirement
                    // back on asks for a new password.
                    Program.Config.IsPasswordRequired = false;
                    Program.Config.PasswordHash = null;
                    Program.Config.PasswordSalt = null;
                    OnPropertyChanged();
                    OnPropertyChanged("CanClose");
                    OnPropertyChanged("SetPasswordButtonText");
                    OnPropertyChanged("CanSetPassword");
                }
            }
        }

        /// <summary>
        /// Follows whether a hash is stored rather than the toggle, so the text changes as soon as
        /// SetPassword stores one.
        /// </summary>
        public string SetPasswordButtonText => string.IsNullOrEmpty(Program.Config.PasswordHash)
            ? "Set Password..."
            : "Change Password...";

        public bool CanSetPassword => IsPasswordRequired;

        public string LicensingButtonText => !LicenseManager.Instance.HasLibrary
            ? "Install Licensing"
            : "Update Licensing";

        public string RunAsAdminTooltip => !RunAsAdminVisible
            ? null
            : "EVDARIA highly recommends enabling crash reporting for GoPxL PC instances." +
              Environment.NewLine +
              "Enabling it requires administrative privileges to make changes to your PC.";

        /// <summary>
        /// Checks run in order: not admin, then a stale association, then running emulation.
        /// _managerViewModel must already be set by ShowSettingsWindow.
        /// </summary>
        public string AssociateTooltip => !Program.IsAdmin ? 
            "Enabling association requires administrative privileges to make changes to your PC."
            : _hasStaleAssociation ? 
                "Associated with a different GoPxL installation." + Environment.NewLine +
                "Enable to re-associate with this version."
            : _managerViewModel.IsEmulating() ? 
                "Can not set association while emulation is running."
            : "Associate GoPxL support files (.gpsup) with GoPxL Emulator." + Environment.NewLine +
              "Association is made to the current GoPxL installation folder.";

        /// <summary>
        /// The nested choices run in this order: a newer version wins; otherwise the minimum being
        /// met; otherwise RunAsAdminVisible (not admin and not emulating) asks for admin rights;
        /// otherwise running instances must be stopped; otherwise nothing suitable is installed.
        /// Example: version 9.4 with admin rights and no running instances gives the not-installed
        /// text.
        /// </summary>
        public string LicensingTooltip => !LicenseManager.Instance.HasNewerVersion
            ? !LicenseManager.Instance.HasMinimumVersion
                ? !RunAsAdminVisible ? !_managerViewModel.AreRunningInstances() ?
                    "Required GoPxL Licensing version is not installed."
                    : "All instances must be stopped before installation."
                : "Enabling GoPxL licensing requires administrative privileges to make changes to your PC."
            : "Required GoPxL Licensing version is installed."
            : "Newer than required GoPxL Licensing version is installed.";

        public string StartAllTooltip => "To automatically start an instance on boot, without requiring windows login," +
                                         Environment.NewLine +
                                         "consider installing that instance as a service." +
                                         Environment.NewLine +
                                         "Instances installed as a service are controlled by windows service manager." +
                                         Environment.NewLine +
                                         "They are not automatically started when GoPxL Manager is launched.";

        public bool CanToggleCrashReporting => Program.IsAdmin;

        /// <summary>
        /// Hidden while emulating even without admin rights, which also makes RunAsAdminTooltip
        /// null.
        /// </summary>
        public bool RunAsAdminVisible => (!Program.IsAdmin) && (!_managerViewModel.IsEmulating());

        public bool CanInstall => IsLicensingSupport && Program.IsAdmin && !_managerViewModel.AreRunningInstances();
        public bool CanAssociate => Program.IsAdmin && !_managerViewModel.IsEmulating();

        /// <summary>
        /// Reads the install button's visibility, which ShowSettingsWindow and OnInstall collapse
        /// once the minimum licensing version is found, so a view must exist.
        /// </summary>
        public bool CanEnableLicensing => _view.ButtonInstall.Visibility == Visibility.Visible && Program.IsAdmin;

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so a crash-reporting change counts only for an admin.
        /// The hash comparison catches a password changed while the requirement stayed on;
        /// SetPassword replaces the salt together with the hash.
        /// </summary>
        public bool CanClose =>
            IsAutoLaunch != _originalAutoLaunch
              || IsAutoLaunchBrowser != _originalAutoLaunchBrowser
              || IsNotificationEnabled != _originalNotifications
              || Program.IsAdmin && IsCrashReporting != _originalCrashReporting
              || IsLicensingSupport != _originalLicensingSupport
              || IsAssociated != _originalAssociated
              || IsPasswordRequired != _originalPasswordRequired
              || Program.Config.PasswordHash != _originalPasswordHash;

        /// <summary>
        /// Gets the Close command.
        /// </summary>
        public ICommand CloseCommand => _closeCommand ?? (_closeCommand = new RelayCommand(
                                            execute: _ => OnClose(),
                                            canExecute: _ => true));

        /// <summary>
        /// Gets the Cancel command.
        /// </summary>
        public ICommand CancelCommand => _cancelCommand ?? (_cancelCommand = new RelayCommand(
                                            execute: _ => OnCancel(),
                                            canExecute: _ => true));

        /// <summary>
        /// Gets the Run as Admin command.
        /// </summary>
        public ICommand RunAsAdminCommand => _runAsAdminCommand ?? (_runAsAdminCommand = new RelayCommand(
                                            execute: _ => OnRunAsAdmin(),
                                            canExecute: _ => true));

        /// <summary>
        /// Gets the Install command.
        /// </summary>
        public ICommand InstallCommand => _installCommand ?? (_installCommand = new RelayCommand(
                                            execute: _ => OnInstall(),
                                            canExecute: _ => true));

        /// <summary>
        /// Gets the SetPassword command.
        /// </summary>
        public ICommand SetPasswordCommand => _setPasswordCommand ?? (_setPasswordCommand = new RelayCommand(
                                            execute: _ => OnSetPassword(),
                                            canExecute: _ => true));

        /// <summary>
        /// Display settings view.
        /// </summary>
        /// <param name="managerViewModel">
        /// The manager view model.
        /// </param>
        /// <param name="parent">
        /// Hosting window.
        /// </param>
        public void ShowSettingsWindow(IManagerViewModel managerViewModel, Window parent)
        {
            // Stored on every call, even when an open window is only activated again.
            _managerViewModel = managerViewModel;
            if (_view == null)
            {
                _view = new SettingsView
                {
                    DataContext = this,
                    WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen,
                    Icon = TrayHandler.AppIcon,
                    Owner = parent
                };
                _view.ClosingEvent += OnClosing;
                ElementHost.EnableModelessKeyboardInterop(_view);
                // Example: an association to another installation gives associated true and
                // currentAssociation false. The box then starts unchecked with
                // _hasStaleAssociation set, and checking it makes OnClose call
                // SetAssociation(true).
                var associated = ProgramAssociation.IsAssociated(out _);
                var currentAssociation = associated && ProgramAssociation.IsCurrentVersionAssociated();
                _associated = currentAssociation;
                _hasStaleAssociation = associated && !currentAssociation;
                _originalAssociated = _associated;
                // With the minimum version present, the install button is hidden and licensing
                // support is forced on. If the stored value was false, this already makes CanClose
                // true.
                if (LicenseManager.Instance.HasMinimumVersion)
                {
                    _view.ButtonInstall.Visibility = Visibility.Collapsed;
                    IsLicensingSupport = true;
                }
                else
                    _view.ButtonInstall.Visibility = Visibility.Visible;
                _view.StartAllTipControl.SetText(StartAllTooltip);
                _view.AssociateTipControl.SetText(AssociateTooltip);
                _view.LicensingTipControl.SetText(LicensingTooltip);
                _view.CrashReportTipControl.SetText(RunAsAdminTooltip);
                OnPropertyChanged("IsLicensingSupport");
                // The bindings first read this view model when DataContext was set, before _view
                // and the association state were: an empty name has them all read again.
                OnPropertyChanged(string.Empty);
                // Blocks until the window closes; the else branch below handles a call made while
                // this window is still open.
                _view.ShowDialog();
            }
            else
                _view.Activate();
        }

        /// <summary>
        /// Write stored settings data.
        /// </summary>
        public void SaveSettings()
        {
            Program.Config.SaveToJson();
        }

        /// <summary>
        /// Check crash reporting enabled.
        /// </summary>
        /// <param name="firstCheck">
        /// First check or check update.
        /// </param>
        /// <returns>
        /// True if enabled.
        /// </returns>
        public bool IsCrashReportingEnabled(bool firstCheck = false)
        {
            // A disabled state returns false without touching the baseline or the toggle.
            if (!_crashDump.IsCrashReportingEnabled())
                return false;
            if (firstCheck)
                IsCrashReporting = _originalCrashReporting = true;
            Logger.Info("GoPxLService crash dumps enabled.");
            return true;
        }

        public void UpdateEmulatingStatus()
        {
            // Both values depend on _managerViewModel.IsEmulating(), which bindings cannot observe
            // on their own.
            OnPropertyChanged("RunAsAdminVisible");
            OnPropertyChanged("CanAssociate");
        }

        private void OnClose()
        {
            // Disabling asks first. Answering No returns before anything is applied or saved, and
            // leaves the dialog open with the toggle still off.
            if (!IsCrashReporting && _originalCrashReporting)
            {
                var result = MessageBox.Show("Are you sure you want to disable crash reporting?",
                    Program.ApplicationName, MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result == MessageBoxResult.Yes)
                {
                    _crashDump.DisableCrashDumps();
                    _originalCrashReporting = false;
                }
                else
                {
                    return;
                }
            }
            else if (IsCrashReporting && !_originalCrashReporting)
            {
                // Enabling needs no confirmation; the message box is shown before the dumps are
                // enabled.
                MessageBox.Show("Crash reporting will take effect when GoPxL instances are restarted.");
                _crashDump.EnableCrashDumps();
                _originalCrashReporting = true;
            }
            if (IsAssociated != _originalAssociated)
            {
                // Applied only when the choice changed. A failure is reported, but the settings
                // below are still saved and the dialog still closes.
                if (!ProgramAssociation.SetAssociation(IsAssociated))
                {
                    const string msg = "Failed to associate GoPxL support files with GoPxL Emulator.";
                    Logger.Error(msg);
                    MessageBox.Show(msg, "Error");
                }
            }
            SaveSettings();
            // Refreshing the baselines after saving makes CanClose false and stops a later
            // OnCancel on this instance from undoing saved values.
            _originalAutoLaunch = IsAutoLaunch;
            _originalAutoLaunchBrowser = IsAutoLaunchBrowser;
            _originalNotifications = IsNotificationEnabled;
            _originalLicensingSupport = IsLicensingSupport;
            _originalPasswordRequired = Program.Config.IsPasswordRequired;
            _originalPasswordHash = Program.Config.PasswordHash;
            _originalPasswordSalt = Program.Config.PasswordSalt;
            _view.Close();
        }

        private void OnCancel()
        {
            // Writing through the properties raises change notifications. The password fields are
            // written to the config directly so that the prompts in the IsPasswordRequired setter
            // do not open. Association needs no undo, because it is applied only in OnClose and
            // reloaded the next time the window opens.
            IsAutoLaunch = _originalAutoLaunch;
            IsAutoLaunchBrowser = _originalAutoLaunchBrowser;
            IsNotificationEnabled = _originalNotifications;
            IsCrashReporting = _originalCrashReporting;
            IsLicensingSupport = _originalLicensingSupport;
            Program.Config.IsPasswordRequired = _originalPasswordRequired;
            Program.Config.PasswordHash = _originalPasswordHash;
            Program.Config.PasswordSalt = _originalPasswordSalt;
            _view.Close();
        }

        private void OnRunAsAdmin()
        {
            var message = "";
            // Running processes add a warning line to the question and, after Yes, a blocking
            // pause of RestartAdminModeWait before the restart.
            if (_managerViewModel.AreRunningProcesses())
                message = "All running instances should be stopped before switching to administrative rights mode." + Environment.NewLine;
            message += "Do you want to restart the program with administrative rights?";
            var result = MessageBox.Show(message,
                Program.ApplicationName, MessageBoxButton.YesNo, MessageBoxImage.Warning);
            if (result == MessageBoxResult.Yes)
            {
                if (_managerViewModel.AreRunningProcesses())
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    Thread.Sleep(RestartAdminModeWait);
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                }

                _view.Close();
                Program.RestartAsAdmin();
            }
        }

        private void OnInstall()
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            Logger.Info("Installing licensing.");
            // A null folder ends the method early, before any process starts.
            var installerFolder = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
            if (installerFolder == null)
                return;
            var info = new ProcessStartInfo
            {
                FileName = installerFolder + "\\" + LicensingInstaller,
                WorkingDirectory = installerFolder
            };
            using (var process = Process.Start(info))
            {
                // Process.Start can return null, in which case there is nothing to wait for.
                process?.WaitForExit();
            }
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            Thread.Sleep(500);
            // After a short pause the registry is read again, and that result alone decides the
            // button and the licensing flag.
            LicenseManager.Instance.CheckInstallation();
            if (LicenseManager.Instance.HasMinimumVersion)
            {
                _view.ButtonInstall.Visibility = Visibility.Collapsed;
                IsLicensingSupport = true;
                Logger.Info("Licensing installed.");
            }
            else
            {
                IsLicensingSupport = false;
                Logger.Info("Licensing installation failed.");
            }
            OnPropertyChanged("IsLicensingSupport");
        }

        private void OnSetPassword()
        {
            // The result is ignored here; only the IsPasswordRequired setter uses it.
            SetPassword();
        }

        /// <summary>
        /// Prompts the user to set (or change) the manager password. Returns true if a
        /// password was saved; false if cancelled.
        /// </summary>
        private bool SetPassword()
        {
            // Passing _view makes the settings window the owner; the call blocks until the
            // password dialog closes.
            var promptViewModel = new SetPasswordViewModel(_view);
            if (!promptViewModel.WasSet)
                return false;

            // Stored in the config in memory only; OnClose saves it and OnCancel restores the
            // previous pair.
            Program.Config.PasswordSalt = promptViewModel.NewSalt;
            Program.Config.PasswordHash = promptViewModel.NewHash;
            OnPropertyChanged("SetPasswordButtonText");
            OnPropertyChanged("CanClose");
            return true;
        }

        private void OnClosing(object sender, EventArgs e)
        {
            // Clearing _view makes the next ShowSettingsWindow build a new window instead of
            // activating a closed one.
            _view = null;
        }

        /// <summary>
        /// Use this event to notify data bound UI element to gets updated. Usually triggered indirectly
        /// from <see cref="OnPropertyChanged"/>.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Use this method to notify connected UI about changes and call usually from inside the properties 
        /// setter methods.
        /// </summary>
        /// <param name="propertyName"></param>
        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
