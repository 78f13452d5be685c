using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using GoPxLNETCommon.Model;
using GoPxLNETCommon.ViewModel;
using NLog;
using GoPxLDiscovery.View;
using MessageBox = System.Windows.MessageBox;
using Cursors = System.Windows.Input.Cursors;
using Timer = System.Timers.Timer;
#pragma warning disable CS8632

namespace GoPxLDiscovery.ViewModel
{
    /// <summary>
    /// View model for the discovery user interface
    /// </summary>
    public class DiscoveryViewModel : INotifyPropertyChanged
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private DiscoveryView?                        _view;
        private TransferViewModel                    _transferViewModel;
        private readonly IDiscovery                  _discovery;
        private readonly IServerConnection           _server;
        private ICommand?                            _refreshCommand;
        private ICommand?                            _launchCommand;
        private ICommand?                            _applyCommand;
        private ICommand?                            _restoreDefaultsCommand;
        private ICommand?                            _restartDeviceCommand;
        private ICommand?                            _restoreFactoryCommand;
        private ICommand?                            _transferCommand;
        private bool                                 _autoRefresh;
        private bool                                 _isDiscovering;
        private bool                                 _isDhcp;
        private bool                                 _settingIp;
        private bool                                 _editing;
        private bool                                 _updatingIp;
        private bool                                 _showingWarning;
        private bool                                 _updatingInstances;
        private bool                                 _firstDiscover;
        private bool                                 _closing;
        private bool                                 _transferring;
        private bool                                 _isTransferVisible;
        private readonly int                         _timerInterval;
        private readonly int                         _ipTimerInterval;
        private ObservableCollection<InstanceItem>? _instances;
        private InstanceItem?                       _selectedInstance;
        private string?                              _previousSelectedInstance;
        private Timer?                              _discoveryTimer;
        private string?                              _sortColumn;
        private ListSortDirection                    _sortDirection;
        private const int FirstTimerInterval   = 2000;
        private const int DefaultTimerInterval = 5000;
        private const int DefaultIpTimerInterval = 40000;
        /// <summary>
        /// unchecked is required because 0x80004005 is larger than int.MaxValue and only fits as a
        /// negative int.
        /// </summary>
        private const int NoBrowserErrorCode   = unchecked((int)0x80004005);

        /// <summary>
        /// These strings must match the list view's column header text, because OnColumnHeaderClick
        /// compares against the header content.
        /// </summary>
        private const string ColumnAppName = "Device/Application name";
        private const string ColumnDeviceModel = "Device type";
        private const string ColumnAddress = "IP address";
        private const string ColumnAppVersion = "Version";
        private const string ColumnAppId = "Application ID";
        private const string ColumnWebPort = "Web port";
        private const string ColumnControlPort = "Control port";
        private const string ColumnGdpPort = "Gdp port";

        private const string EditingMarker = "*";

        public class InstanceItem : INotifyPropertyChanged
        {
            public DiscoveryInstance  Instance;

            public InstanceItem(DiscoveryInstance instance, bool selected, string? tooltip)
            {
                Instance = instance;
                Selected = selected;
                ItemTooltip = tooltip;
            }

            /// <summary>
            /// ItemTooltip and ItemColor do not raise change notifications themselves, so callers
            /// must call this after changing them.
            /// </summary>
            public void UpdateControls()
            {
                OnPropertyChanged("ItemTooltip");
                OnPropertyChanged("ItemColor");
            }

            public bool            Selected { get; set; }
            /// <summary>
            /// An error state shows orange and takes precedence over the selection highlight.
            /// </summary>
            public Color           ItemColor   => Instance.HasError() ? Colors.Orange : (Selected ? Colors.LightGray : Colors.Transparent);
            public string          DisplayName => Instance.DisplayName;
            public string          DeviceModel => Instance.DeviceModel;
            public string          DisplayAddress => Instance.DisplayAddress;
            public string          AppVersion => Instance.AppVersion;
            public string          ShortAppId => Instance.ShortAppId;
            public string          AppId => Instance.AppId;
            public string          DisplayWebPort => Instance.DisplayWebPort;
            public string          DisplayControlPort => Instance.DisplayControlPort;
            public string          DisplayGdpPort => Instance.DisplayGdpPort;
            public string?         ItemTooltip{ get; set; }

            #region INotifyPropertyChanged
            public event PropertyChangedEventHandler? PropertyChanged;

            protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            } 
            #endregion
        }

        /// <summary>
        /// Construct the Go!xL Discovery view model
        /// Optionally set custom duration for discovery timers to support low band width links
        /// </summary>
        public DiscoveryViewModel(int? timer, int? ipTimer)
        {
            // A null argument selects the default interval.
            _timerInterval = timer ?? DefaultTimerInterval;
            _ipTimerInterval = ipTimer ?? DefaultIpTimerInterval;
            _firstDiscover = true;
            _discovery = new Discovery();
            _server = new ServerConnection();
            _closing = false;
            // The Transfer button appears only when the app setting is exactly "true"
            // (case-sensitive). A missing setting hides it.
            _isTransferVisible = (ConfigurationManager.AppSettings["Transfer"] ?? "") == "true";
        }

        /// <summary>
        /// Initialize view model and view
        /// </summary>
        public void Initialize()
        {
            // The collection must exist before the view is shown, because the SelectedInstanceItem
            // setter iterates it.
            Instances = new ObservableCollection<InstanceItem>();

            _view = new DiscoveryView
            {
                DataContext = this
            };
            _view.Show();

            _view.IpModifiedEvent += OnIpModified;
            _view.ColumnHeaderClickEvent += OnColumnHeaderClick;

            _discovery.StatusChangedEvent += OnStatusChanged;

            // The first pass starts only after the handlers are attached, so its status events and
            // results reach this view model.
            Discover();
        }

        /// <summary>
        /// Called when application is closing
        /// </summary>
        public void Closing()
        {
            // The flag stops the discovery timer callback from queuing further UI updates.
            _closing = true;
        }

        #region Properties

        /// <summary>
        /// Retrieve the application ID for the selected instance
        /// </summary>
        public string ApplicationId => SelectedInstance?.AppId ?? "";

        /// <summary>
        /// Retrieve the version for the selected instance
        /// </summary>
        public string? Version => SelectedInstance?.AppVersion;

        /// <summary>
        /// Retrieve the instance title
        /// </summary>
        public string Title => Editing ? EditingMarker + " " + DisplayName : DisplayName;

        /// <summary>
        /// Retrieve the web port for the selected instance
        /// </summary>
        public int WebPort => SelectedInstance?.WebPort ?? -1;

        /// <summary>
        /// Retrieve the control port for the selected instance
        /// </summary>
        public int ControlPort => SelectedInstance?.ControlPort ?? -1;

        /// <summary>
        /// Retrieve the gdp port for the selected instance
        /// </summary>
        public int GdpPort => SelectedInstance?.GdpPort ?? -1;

        /// <summary>
        /// Retrieve the serial number for the selected instance
        /// </summary>
        public string? SerialNumber => SelectedInstance?.SerialNumber;

        /// <summary>
        /// Retrieve the model for the selected instance
        /// </summary>
        public string? Model => SelectedInstance?.DeviceModel;

        /// <summary>
        /// Retrieve the display name for the selected instance
        /// </summary>
        public string? DisplayName => SelectedInstance?.DisplayName;

        /// <summary>
        /// Retrieve the display status for the selected instance
        /// </summary>
        public string? DisplayStatus => SelectedInstance?.DisplayStatus;

        /// <summary>
        /// Retrieve the display web port for the selected instance
        /// </summary>
        public string? DisplayWebPort => SelectedInstance?.DisplayWebPort;

        /// <summary>
        /// Retrieve the display control port for the selected instance
        /// </summary>
        public string? DisplayControlPort => SelectedInstance?.DisplayControlPort;

        /// <summary>
        /// Retrieve the display Gdp port for the selected instance
        /// </summary>
        public string? DisplayGdpPort => SelectedInstance?.DisplayGdpPort;

        /// <summary>
        /// Retrieve the remote flag for the selected instance
        /// </summary>
        public bool IsRemote => SelectedInstance?.IsRemote ?? false;

        /// <summary>
        /// Check if selected instance is an application
        /// </summary>
        public bool IsApplication => Title?.Length > 0;

        /// <summary>
        /// Check if given model is a sensor model
        /// </summary>
        public bool IsSensorModel(string model)
        {
            // A model counts as a sensor when it is non-empty and not in the GoMax family. A null
            // or empty model is a PC instance.
            return model?.Length > 0 && !IsGoMaxModel(model);
        }

        /// <summary>
        /// Check if selected instance is a connectable sensor
        /// </summary>
        public bool IsConnectableSensor => Model?.Length > 0 && !IsGoMaxModel(Model) && !IsCurrentDhcp && !IsLinkLocalAddress;

        /// <summary>
        /// Check if selected instance is a connectable GoMax
        /// </summary>
        public bool IsConnectableGoMax => Model?.Length > 0 && !IsSensorModel(Model) && !IsCurrentDhcp && !IsLinkLocalAddress;

        /// <summary>
        /// Check if selected instance has link-local address
        /// </summary>
        public bool IsLinkLocalAddress => SelectedInstance != null &&
                                          ((SelectedInstance.OriginalInstance != null && SelectedInstance.OriginalInstance.Address.StartsWith("169.254")) ||
                                           (SelectedInstance.OriginalInstance == null && SelectedInstance.Address.StartsWith("169.254")));

        /// <summary>
        /// Check if given model is a GoMax model
        /// </summary>
        public bool IsGoMaxModel(String model)
        {
            return model == "GoMax" || model == "NX" || model == "Orin" || model == "OrinPlus";
        }

        public bool IsPcInstanceModel(String model)
        {
            return String.IsNullOrEmpty(model);
        }

        /// <summary>
        /// Check if DHCP is currently on for the selected instance
        /// </summary>
        public bool IsCurrentDhcp => SelectedInstance != null &&
                                     ((SelectedInstance.OriginalInstance != null && SelectedInstance.OriginalInstance.Dhcp) ||
                                      (SelectedInstance.OriginalInstance == null && SelectedInstance.Dhcp));

        /// <summary>
        /// Returns true if the selected instance can be edited.
        /// </summary>
        public bool CanEdit => SelectedInstance != null &&
                               (IsSensorModel(Model) || IsGoMaxModel(Model)) &&
                               !IsRemote && !_settingIp;

        /// <summary>
        /// Check if the discovery process can be refreshed.
        /// </summary>
        public bool CanRefresh => !_isDiscovering && !IsAutoRefresh;

        /// <summary>
        /// Check if the current instance can be launched
        /// </summary>
        public bool CanLaunch => SelectedInstance != null && (IsConnectableSensor || IsPcInstanceModel(Model) || IsGoMaxModel(Model));

        /// <summary>
        /// Check if the current instance can be restarted
        /// </summary>
        public bool CanRestart => SelectedInstance != null && (IsConnectableSensor || IsConnectableGoMax);

        /// <summary>
        /// Check if the current instance can be exported/imported
        /// </summary>
        public bool CanTransfer => !_transferring && SelectedInstance != null && !IsRemote && (IsConnectableSensor || IsGoMaxModel(Model) || IsPcInstanceModel(Model));

        /// <summary>
        /// Is Transfer visibility enabled in configuration?
        /// </summary>
        public Visibility IsTransferVisible => !_isTransferVisible ? Visibility.Collapsed : Visibility.Visible;

        /// <summary>
        /// Get or set if we are currently editing.
        /// </summary>
        public bool Editing
        {
            set
            {
                _editing = value;
                OnPropertyChanged("Title");
            }
            get => _editing;
        }

        /// <summary>
        /// Check if any changes have been made which can be applied.
        /// </summary>
        public bool CanApply
        {
            get
            {
                string? address = _view!.IpAddress.ViewModel.GetIpAddress();
                string? mask = _view.Mask.ViewModel.GetIpAddress();
                string? gateway = _view.Gateway.ViewModel.GetIpAddress();

                // A null from any of the three fields blocks apply. Values are compared against
                // SelectedInstance, which is changed only in OnApply.
                return SelectedInstance != null
                       && address != null
                       && mask != null
                       && gateway != null
                       && (SelectedInstance.Dhcp != IsDhcp ||
                           SelectedInstance.Address != address ||
                           SelectedInstance.Mask != mask ||
                           SelectedInstance.Gateway != gateway);
            }
        }

        /// <summary>
        /// Gets or sets the current list of sensor instances
        /// </summary>
        public ObservableCollection<InstanceItem>? Instances
        {
            get => _instances;
            set
            {
                _instances = value;
                // Notification is held back while editing. RefreshInstances raises it itself under
                // _updatingInstances.
                if (!Editing)
                {
                    OnPropertyChanged("Instances");
                }
            }
        }

        /// <summary>
        /// Gets the currently selected sensor instance
        /// </summary>
        public DiscoveryInstance? SelectedInstance => SelectedInstanceItem?.Instance;

        /// <summary>
        /// Gets or sets the currently selected sensor instance wrapper containing highlighting
        /// </summary>
        public InstanceItem? SelectedInstanceItem
        {
            get => _selectedInstance;
            set
            {
                // User-selection while editing IP? Cancel.
                if (Editing)
                {
                    // A list refresh (_updatingInstances) or a pending IP apply (_settingIp) can
                    // push a selection change through the binding while editing. Ignoring it here
                    // keeps the edit and its OriginalInstance in place.
                    if (_updatingInstances || _settingIp)
                    {
                        return;
                    }

                    // Warn
                    string message = "Discarding changes.";
                    // While the modal box is open, UpdateInstances checks _showingWarning and
                    // skips rebuilding the list, so the selection cannot change underneath the
                    // warning.
                    _showingWarning = true;
                    Logger.Warn(message);
                    MessageBox.Show(message,
                                    "GoPxL Discovery",
                                    MessageBoxButton.OK,
                                    MessageBoxImage.Exclamation);
                    _showingWarning = false;
                    Editing = false;
                }

                // No user-selection while editing IP? Restore the original data.
                else if (_selectedInstance?.Instance.OriginalInstance != null)
                {
                    _selectedInstance.Instance.Copy(
                        _selectedInstance.Instance.OriginalInstance);
                }

                _selectedInstance = value;
                if (_selectedInstance != null)
                {
                    // The newly selected instance starts with no snapshot. SetEditingProperties or
                    // OnRestoreDefaults creates one on the first change.
                    _selectedInstance.Instance.OriginalInstance = null;
                }

                // Remember which instance was last selected as to reselect when the list gets updated.
                if (_selectedInstance != null)
                {
                    // The selection is stored by AppId rather than by item, because
                    // RefreshInstances replaces every InstanceItem and the new list can only be
                    // matched by this key.
                    _previousSelectedInstance = _selectedInstance.AppId;
                }

                UpdateIpControls();
                UpdateControls();

                // Also update highlighting
                foreach (InstanceItem item in Instances!)
                {
                    item.UpdateControls();
                }
            }
        }

        /// <summary>
        /// Toggle to automatically refresh the sensor instance list.
        /// </summary>
        public bool IsAutoRefresh
        {
            get => _autoRefresh;
            set
            {
                _autoRefresh = value;
                if (_autoRefresh)
                {
                    // Remove tool tip 'Refreshing' message
                    foreach (InstanceItem instance in Instances!)
                    {
                        instance.ItemTooltip = null;
                        instance.UpdateControls();
                    }

                    Logger.Info("Auto refreshing.");
                    Discover();
                }
                else
                {
                    Logger.Info("Stopping auto refresh.");
                    // Turning auto refresh off ends the running pass at once and shows whatever
                    // replies have arrived so far.
                    _discovery.StopDiscovery();
                    _discoveryTimer?.Stop();
                    _discoveryTimer = null;
                    _isDiscovering = false;
                    UpdateInstances();
                }

                OnPropertyChanged("CanRefresh");
            }
        }

        /// <summary>
        /// Gets or sets the DHCP setting for the selected instance
        /// </summary>
        public bool IsDhcp
        {
            get => _isDhcp;
            set
            {
                _isDhcp = value;
                SetEditingProperties();
                UpdateControls();
            }
        }
        #endregion

        #region INotifyPropertyChanged
        /// <summary>
        /// Event that notifies when a property has changed
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Notifies the change of a property
        /// </summary>
        /// <param name="propertyName">Name of the property that has changed.</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region Commands
        /// <summary>
        /// Gets the command for refreshing.
        /// </summary>
        public ICommand RefreshCommand => _refreshCommand ?? (_refreshCommand = new RelayCommand(param => OnRefresh(), param => true));

        /// <summary>
        /// Gets the command for launching the webserver.
        /// </summary>
        public ICommand LaunchCommand => _launchCommand ?? (_launchCommand = new RelayCommand(param => OnLaunch(), param => true));

        /// <summary>
        /// Gets the command for applying IP changes.
        /// </summary>
        public ICommand ApplyCommand => _applyCommand ?? (_applyCommand = new RelayCommand(param => OnApply(), param => true));

        /// <summary>
        /// Gets the command for resetting the current instance to its default settings
        /// </summary>
        public ICommand RestoreDefaultsCommand => _restoreDefaultsCommand ?? (_restoreDefaultsCommand = new RelayCommand(param => OnRestoreDefaults(), param => true));

        /// <summary>
        /// Gets the command for restarting the current instance
        /// </summary>
        public ICommand RestartDeviceCommand => _restartDeviceCommand ?? (_restartDeviceCommand = new RelayCommand(param => OnRestartDevice(), param => true));

        /// <summary>
        /// Gets the command for restoring the current instance to factory settings
        /// </summary>
        public ICommand RestoreFactoryCommand => _restoreFactoryCommand ?? (_restoreFactoryCommand = new RelayCommand(param => OnRestoreFactory(), param => true));

        /// <summary>
        /// Gets the command for transferring data for the selected instance to another instance
        /// </summary>
        public ICommand TransferCommand => _transferCommand ?? (_transferCommand = new RelayCommand(param => OnTransfer(), param => true));

        private void OnRefresh()
        {
            Logger.Info("Refreshing.");
            Discover();
        }

        private void OnLaunch()
        {
            if (SelectedInstance == null)
            {
                return;
            }

            // Build URL based on the specified instance web server port.
            String url;
            try
            {
                url = new Uri(SelectedInstance.WebPort == 0 ? $"http://{SelectedInstance.Address}/" : $"http://{SelectedInstance.Address}:{SelectedInstance.WebPort}").ToString();
            }
            catch (UriFormatException ex)
            {
                Logger.Error(ex, $"Error in launching GUI for {SelectedInstance.AppName}.");
                MessageBox.Show(ex.Message);
                return;
            }

            // Launch webbrowser based on default apps, with non-blocking check for success
            try
            {
                // UseShellExecute sends the URL through the shell, so the default browser opens it.
                _ = Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
                Logger.Info($"Launching GoPxL GUI for at {url}.");
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                Logger.Error(ex, $"Error in launching GUI for {SelectedInstance.AppName} at {url}.");
                // Other Win32Exceptions are only logged. The user sees a message only when no
                // browser is associated.
                if (ex.ErrorCode == NoBrowserErrorCode)
                {
                    // Display a warning for the case where no applications are assigned to launch a file.
                    MessageBox.Show(ex.Message);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, $"Error in launching GUI for {SelectedInstance.AppName} at {url}.");
                MessageBox.Show(ex.Message);
            }
        }

        private void OnApply()
        {
            // The edited values go into the instance itself. OriginalInstance still holds the old
            // ones, so it must be non-null here, which Editing (needed for a difference to apply)
            // guarantees through SetEditingProperties.
            SelectedInstance!.Dhcp = IsDhcp;
            SelectedInstance.Address = _view!.IpAddress.ViewModel.GetIpAddress();
            SelectedInstance.Mask = _view.Mask.ViewModel.GetIpAddress();
            SelectedInstance.Gateway = _view.Gateway.ViewModel.GetIpAddress();

            _settingIp = true;
            OnPropertyChanged("CanEdit");

            Mouse.OverrideCursor = Cursors.Wait;
            Logger.Info($"Setting IP for {SelectedInstance.DisplayName} as {SelectedInstance.Address}, old address {SelectedInstance.OriginalInstance!.Address}.");
            _discovery.SetIp(SelectedInstance);

            // Wait _ipTimerInterval milliseconds for the device to boot up before updating UI
            new Thread(() =>
            {
                Thread.Sleep(_ipTimerInterval);
                // The division is integer division: 40000 logs as 40, and 2500 would log as 2.
                Logger.Info($"Updating UI after {_ipTimerInterval / 1000} second wait for device bootup.");
                // Mouse.OverrideCursor belongs to the UI thread, so the cursor reset is marshalled
                // through the dispatcher.
                Application.Current.Dispatcher.BeginInvoke(new Action(() => { Mouse.OverrideCursor = null; }));
                _settingIp = false;
                Editing = false;
                OnPropertyChanged("CanEdit");
                Discover();
            }).Start();
        }

        private void OnRestoreDefaults()
        {
            Editing = true;
            if (SelectedInstance!.OriginalInstance == null)
            {
                SelectedInstance.OriginalInstance = new DiscoveryInstance(SelectedInstance);
            }

            Logger.Info("Restoring factory defaults.");
            // The field is written directly instead of through IsDhcp, because that setter would
            // run SetEditingProperties before the address fields hold the defaults. Editing and
            // the snapshot are set above for the same reason.
            _isDhcp = false;
            _view!.IpAddress.ViewModel.SetIpAddress("192.168.1.10");
            _view.Mask.ViewModel.SetIpAddress("255.255.255.0");
            _view.Gateway.ViewModel.SetIpAddress("0.0.0.0");
            UpdateControls();
        }

        private void OnRestartDevice()
        {
            if (IsPcInstanceModel(Model))
            {
                return;
            }

            string type = "";
            if (IsGoMaxModel(Model))
            {
                type = "the GoMax";
            }
            else
            {
                type = "the sensor";
            }

            string message = $"Are you sure you want to shut down and restart {type} with ID {SelectedInstance!.AppId}?" + Environment.NewLine +
                             "This will result in reloading the default job and discard any unsaved changes made to the current job.";
            if (MessageBox.Show(message,
                    "GoPxL Discovery",
                    MessageBoxButton.YesNo,
                    MessageBoxImage.Exclamation) == MessageBoxResult.No)
            {
                return;
            }

            Logger.Info($"Restarting device {SelectedInstance.Address} {SelectedInstance.ControlPort}.");
            _server.RestartDevice(SelectedInstance.Address, SelectedInstance.ControlPort);
        }

        private void OnRestoreFactory()
        {
            string message = "Are you sure you want to factory restore your device?" + Environment.NewLine +
                             "All configuration options and jobs will be lost.";
            if (MessageBox.Show(message,
                    "GoPxL Discovery",
                    MessageBoxButton.YesNo,
                    MessageBoxImage.Exclamation) == MessageBoxResult.No)
            {
                return;
            }

            Logger.Info($"Factory restore {SelectedInstance!.Address} {SelectedInstance.ControlPort}.");
            _server.RestoreFactory(SelectedInstance.Address, SelectedInstance.ControlPort);
        }

        private void OnTransfer()
        {
            // _transferring makes CanTransfer false, which prevents a second transfer from
            // starting while this one is open.
            _transferring = true;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            UpdateControls();

            List<DiscoveryInstance> instances;
            if (IsConnectableSensor)
            {
                // From a connectable sensor, the only targets are PC instances and GoMax-family
                // devices other than itself.
                instances = Instances!.Where((item) => (IsPcInstanceModel(item.DeviceModel) || IsGoMaxModel(item.DeviceModel)) &&
                             item.AppId != SelectedInstance!.AppId).Select((item) => item.Instance).ToList();
            }
            else if (IsPcInstanceModel(Model) || IsGoMaxModel(Model))
            {
                // From a PC instance or GoMax device, the targets are any local sensor, PC
                // instance or GoMax device other than itself. Remote instances are excluded.
                instances = Instances!.Where((item) => (IsSensorModel(item.DeviceModel) || IsPcInstanceModel(item.DeviceModel) || IsGoMaxModel(item.DeviceModel)) &&
                            item.AppId != SelectedInstance!.AppId && !item.Instance.IsRemote).Select((item) => item.Instance).ToList();
            }
            else return;

            _transferViewModel = new TransferViewModel();
            _transferViewModel.Initialize(instances);
            _transferViewModel.Completed += success =>
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                if (success)
                {
                    // SelectedInstance is read when the dialog completes, not when the transfer
                    // started, so it is the source at that moment.
                    var newInstance = _transferViewModel.SelectedInstance;
                    Logger.Info($"Transferring data from {SelectedInstance!.AppName} {SelectedInstance.DisplayName} {SelectedInstance.Address} {SelectedInstance.ControlPort} " + 
                                $"to {newInstance!.AppName} {newInstance.DisplayName} {newInstance.Address} {newInstance.ControlPort}.");

                    var data = _server.Backup(SelectedInstance.Address, SelectedInstance.ControlPort);
                    if (data == null)
                    {
                        MessageBox.Show($"Failed to get transfer data from instance {SelectedInstance.DisplayName}.", 
                            "GoPxL Discovery", 
                            MessageBoxButton.OK, 
                            MessageBoxImage.Error);
                        // On a failed backup the flag and cursor are reset here, because the
                        // method returns before the common reset below.
                        _transferring = false;
                        UpdateControls();
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                        return;
                    }

                    _server.Restore(newInstance.Address, newInstance.ControlPort, data);

                    Logger.Info("Transfer finished.");
                }
                _transferring = false;
                UpdateControls();
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            };
            _transferViewModel.ShowTransferView();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        #endregion
        #region Events

        /// <summary>
        /// A timer indicates when to do discovery. This is assumed to be less frequent than discovery broadcast messages.
        /// </summary>
        public void OnDiscoveryTimerElapsed(Object sender, ElapsedEventArgs e)
        {
            // The timer is stopped and discarded on every tick, so each Discover call gets exactly
            // one elapsed event.
            _discovery.StopDiscovery();
            _discoveryTimer?.Stop();
            _discoveryTimer = null;

            // After Closing() no UI update is queued, because the dispatcher and view may already
            // be shutting down.
            if (_closing)
            {
                return;
            }

            UpdateInstances();
            UpdateControls();
        }

        /// <summary>
        /// Callback for when the IP address controls are changed
        /// </summary>
        public void OnIpModified(object sender, EventArgs e)
        {
            if (!_updatingIp)
            {
                SetEditingProperties();
            }
            UpdateControls();
        }

        /// <summary>
        /// Called when user clicks on a column header
        /// </summary>
        public void OnColumnHeaderClick(object sender, RoutedEventArgs e)
        {
            var header = sender as GridViewColumnHeader;
            if (header == null)
            {
                return;
            }

            // The header text is matched against the Column* constants, so they must equal the
            // column captions exactly. An unmatched caption leaves the order unchanged.
            string column = header.Content.ToString()!;
            Logger.Debug($"User sorted list by {column}");
            // Clicking the same column toggles ascending to descending. A third click, or a
            // different column, sorts ascending again.
            if (column == _sortColumn && _sortDirection == ListSortDirection.Ascending)
            {
                _sortDirection = ListSortDirection.Descending;
            }
            else
            {
                _sortDirection = ListSortDirection.Ascending;
            }
            _sortColumn = column;

            // The current list is re-sorted without starting a new discovery.
            RefreshInstances(Instances!.Select((item) => item.Instance).ToList());
        }

        /// <summary>
        /// Called when an update to a device has occured
        /// </summary>
        public void OnStatusChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        #endregion

        #region Utility Functions

        /// <summary>
        /// Perform discovery
        /// </summary>
        private void Discover()
        {
            // Only one discovery process can occur at a time
            if (_isDiscovering)
            {
                return;
            }

            // Set flag, disable refresh button while discovery is going on.
            _isDiscovering = true;
            OnPropertyChanged("CanRefresh");

            // Start discovery, timer to catch replies
            Logger.Debug("Starting discovery");
            _discovery.StartDiscovery();
            // The first pass waits 2000 ms so the list fills quickly at startup. Later passes use
            // _timerInterval (5000 ms unless the constructor overrode it).
            _discoveryTimer = new Timer { Interval = _firstDiscover ? FirstTimerInterval : _timerInterval };
            _discoveryTimer.Elapsed += OnDiscoveryTimerElapsed;
            _discoveryTimer.Start();   //Note.  Calling start and stop continuously could get expensive
            _firstDiscover = false;
        }

        /// <summary>
        /// Update specific controls that change based on the selected instance
        /// </summary>
        private void UpdateControls()
        {
            OnPropertyChanged("SelectedInstanceItem");
            OnPropertyChanged("IsConnectableSensor");
            OnPropertyChanged("IsApplication");
            OnPropertyChanged("Title");
            OnPropertyChanged("DisplayName");
            OnPropertyChanged("IsDhcp");
            OnPropertyChanged("CanApply");
            OnPropertyChanged("CanEdit");
            OnPropertyChanged("CanLaunch");
            OnPropertyChanged("CanRestart");
            OnPropertyChanged("CanTransfer");
            OnPropertyChanged("DisplayStatus");
        }

        /// <summary>
        /// Update the fields in the edit IP window
        /// </summary>
        private void UpdateIpControls()
        {
            if (SelectedInstance == null)
            {
                return;
            }

            // _updatingIp makes OnIpModified skip SetEditingProperties, so filling the fields from
            // the instance is not counted as a user edit. _isDhcp is written directly for the same
            // reason.
            _updatingIp = true;
            _isDhcp = SelectedInstance.Dhcp;
            _view!.IpAddress.ViewModel.SetIpAddress(SelectedInstance?.Address);
            _view.Mask.ViewModel.SetIpAddress(SelectedInstance?.Mask);
            _view.Gateway.ViewModel.SetIpAddress(SelectedInstance?.Gateway);
            _updatingIp = false;
        }

        /// <summary>
        /// Update the list of discovery instances while preserving the selected instance
        /// </summary>
        private void UpdateInstances()
        {
            Logger.Debug("Updating instances");
            // The discovery timer fires on a thread-pool thread, so the list is rebuilt on the UI
            // thread through the dispatcher.
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                // The list is not rebuilt while the discard warning is open; the discovery goes on.
                if (!_showingWarning)
                {
                    RefreshInstances(_discovery.GetInstances());
                }

                // _isDiscovering is cleared only here and when auto refresh is turned off. In auto
                // refresh mode each finished pass starts the next one immediately.
                _isDiscovering = false; // Allow refreshes again.
                OnPropertyChanged("CanRefresh");
                OnPropertyChanged("CanEdit");
                if (IsAutoRefresh)
                {
                    Discover();
                }
            }));
        }

        private void RefreshInstances(List<DiscoveryInstance> instances)
        {
            Logger.Debug("Refreshing instances");
            // A new collection is built on every refresh. Any InstanceItem reference held
            // elsewhere is therefore stale afterwards.
            Instances = new ObservableCollection<InstanceItem>();

            // With no instances, the current selection is left untouched even though it no longer
            // appears in the list.
            if (instances.Count > 0)
            {
                if (_sortColumn == null)
                {
                    // If the user hasn't clicked anything yet, sort by the selectable method
                    Sort(ref instances, instance => instance?.DisplayName);
                }
                else
                {
                    Logger.Debug($"Sorting list by {_sortColumn}");
                    switch (_sortColumn)
                    {
                        case ColumnAppName:
                            Sort(ref instances, instance => instance.DisplayName);
                            break;

                        case ColumnDeviceModel:
                            Sort(ref instances, instance => instance.DeviceModel);
                            break;

                        case ColumnAddress:
                            Sort(ref instances, instance => instance.Address);
                            break;

                        case ColumnAppVersion:
                            Sort(ref instances, instance => instance.AppVersion);
                            break;

                        case ColumnAppId:
                            Sort(ref instances, instance => instance.AppId);
                            break;

                        case ColumnWebPort:
                            Sort(ref instances, instance => instance.DisplayWebPort);
                            break;

                        case ColumnControlPort:
                            Sort(ref instances, instance => instance.DisplayControlPort);
                            break;

                        case ColumnGdpPort:
                            Sort(ref instances, instance => instance.DisplayGdpPort);
                            break;

                    }
                }

                // Add the discovery instances in to the observable list
                foreach (DiscoveryInstance instance in instances)
                {
                    // In auto refresh mode no tooltip is set, matching the clearing done in
                    // IsAutoRefresh.
                    string? tooltip = IsAutoRefresh ? null : instance.DisplayName + Environment.NewLine + instance.AppId;
                    Instances.Add(new InstanceItem(instance, false, tooltip));
                }

                // Locate the previously selected instance based on the same application id
                InstanceItem? selected = Instances.FirstOrDefault(item => item.AppId == _previousSelectedInstance);

                // Restore the selection
                if (!Editing)
                {
                    // Selection is restored by AppId and falls back to the first row, so a
                    // non-empty list always has a selection. While editing, the selection is not
                    // touched.
                    SelectedInstanceItem = selected ?? Instances[0];
                }
            }

            // Update UI (prevent changing selection since there isn't one while we finish updates)
            if (Editing)
            {
                // The Instances setter stays silent while editing. This explicit notification is
                // raised with _updatingInstances set, so the selection reset it causes is ignored
                // by the SelectedInstanceItem setter.
                _updatingInstances = true;
                OnPropertyChanged("Instances");
                _updatingInstances = false;
            }
            else
            {
                OnPropertyChanged("Instances");
            }

            // Highlights, other UI elements
            foreach (InstanceItem instance in Instances)
            {
                instance.UpdateControls();
            }

            UpdateControls();
        }

        /// <summary>
        /// Sorts the list based off the selected column
        /// </summary>
        /// <typeparam name="TKey"> the column data type </typeparam>
        /// <param name="list"> the list of discovery instances to sort </param>
        /// <param name="sorter"> the key for the list to sort in </param>
        private void Sort<TKey>(ref List<DiscoveryInstance> list, Func<DiscoveryInstance, TKey> sorter)
        {
            try
            {
                if (_sortDirection == ListSortDirection.Ascending)
                {
                    list = list.OrderBy(sorter).ToList();
                }
                else
                {
                    list = list.OrderByDescending(sorter).ToList();
                }
            }
            catch (ArgumentNullException ex)
            {
                Logger.Error(ex, "Found empty instance in sorting.");
            }
        }

        /// <summary>
        /// Update displayed value for whether we are editing the current selected instance
        /// </summary>
        private void SetEditingProperties()
        {
            string? address = _view!.IpAddress.ViewModel.GetIpAddress();
            string? mask = _view.Mask.ViewModel.GetIpAddress();
            string? gateway = _view.Gateway.ViewModel.GetIpAddress();

            // Editing is true whenever any field differs from the instance. Typing a field back to
            // its old value makes it false again, but the snapshot stays.
            Editing = SelectedInstance != null && 
                      (SelectedInstance.Dhcp != _isDhcp ||
                       SelectedInstance.Address != address ||
                       SelectedInstance.Mask != mask ||
                       SelectedInstance.Gateway != gateway);

            // The snapshot is taken only once, on the first difference. It therefore keeps the
            // values the device actually has, which IsLinkLocalAddress, IsCurrentDhcp and
            // OnApply's log rely on.
            if (Editing && SelectedInstance!.OriginalInstance == null)
            {
                SelectedInstance.OriginalInstance = new DiscoveryInstance(SelectedInstance);
            }
        }
        #endregion
    }
}
