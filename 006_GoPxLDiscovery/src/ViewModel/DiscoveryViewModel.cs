/*
 * Drives a WPF window that lists discovered instances, either as the discovery window with IP
 * editing or as the HMI Designer launcher, depending on a constructor flag. Initialize builds the
 * window, hooks its events and starts a discovery. Discover starts the discovery and a timer. When
 * the timer elapses, the discovery stops and UpdateInstances moves to the dispatcher, where it
 * reads the results, rebuilds the sorted list, reselects the previous AppId and starts again if
 * auto refresh is on. IP edits are compared against the selected instance to set Editing, and a
 * snapshot in OriginalInstance lets unapplied changes be copied back. Several boolean flags guard
 * these paths against re-entering one another, including while worker threads wait on the SetIp
 * and HMI launch.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using GoPxLDiscovery.Model;
using NLog;
using Color = System.Windows.Media.Color;
using Colors = System.Windows.Media.Colors;
using Timer = System.Timers.Timer;
using GoPxLDiscovery.Properties;
using GoPxLDiscovery.View;
using ListSortDirection = System.ComponentModel.ListSortDirection;

namespace GoPxLDiscovery.ViewModel
{
	/// <summary>
	/// View model set as the DataContext of whichever window Initialize opens; Initialize must run
	/// after construction before any binding is used, because it creates Instances and the view.
	/// </summary>
	public class DiscoveryViewModel : INotifyPropertyChanged
	{
		// ReSharper disable once InconsistentNaming
		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// One list row: wraps a discovered Instance, forwards its display properties and computes
		/// the row color.
		/// </summary>
		public class InstanceItem : INotifyPropertyChanged
		{
			public Instance Instance;

			public InstanceItem(Instance instance, bool selected, string tooltip)
			{
				Instance = instance;
				Selected = selected;
				ItemTooltip = tooltip;
			}

			/// <summary>
			/// The Selected and ItemTooltip setters raise no notification, so callers change them
			/// and then call this to refresh the tooltip and color bindings.
			/// </summary>
			public void UpdateControls()
			{
				OnPropertyChanged("ItemTooltip");
				OnPropertyChanged("ItemColor");
			}

			public bool Selected { get; set; }
			public Color ItemColor
			{
				get
				{
					// An instance with an error is orange whether or not it is selected; otherwise
					// the row is light gray when selected and transparent when not.
					return Instance.HasError() ? Colors.Orange : (Selected ? Colors.LightGray : Colors.Transparent);
				}
			}

			public string DisplayName => Instance.DisplayName;
			public string DeviceModel => Instance.DeviceModel;
			public string DisplayAddress => Instance.DisplayAddress;
			public string AppVersion => Instance.AppVersion;
			public string ShortAppId => Instance.ShortAppId;
			public string AppId => Instance.AppId;
			public string DisplayWebPort => Instance.DisplayWebPort;
			public string DisplayControlPort => Instance.DisplayControlPort;
			public string DisplayGdpPort => Instance.DisplayGdpPort;
			public string ItemTooltip { get; set; }

			public event PropertyChangedEventHandler PropertyChanged;
			protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
			{
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Initialize sets only one of _view and _hmiDesignerView, chosen by this flag.
		/// </summary>
		private readonly bool _isHmiLauncher;

		private DiscoveryView _view;
		private HMIDesignerView _hmiDesignerView;

		private readonly IDiscovery _discovery;
		private readonly IServerConnection _server;

		private ICommand _refreshCommand;
		private ICommand _launchCommand;
		private ICommand _hmiCommand;
		private ICommand _applyCommand;
		private ICommand _restoreDefaultsCommand;
		private ICommand _restartDeviceCommand;
		private ICommand _restoreFactoryCommand;

		private ObservableCollection<InstanceItem> _instances;
		private InstanceItem _selectedInstance;
		/// <summary>
		/// AppId of the last non-null selection, so RefreshInstances can reselect the same instance
		/// after the list is rebuilt from a new discovery.
		/// </summary>
		private string _previousSelectedInstance;
		private Timer _discoveryTimer;
		private bool _autoRefresh;
		/// <summary>
		/// True from Discover until UpdateInstances runs on the dispatcher; it keeps discoveries
		/// from overlapping and keeps Refresh unavailable.
		/// </summary>
		private bool _isDiscovering;
		private bool _isDhcp;
		/// <summary>
		/// True while OnApply waits for the device after SetIp; it blocks editing and makes the
		/// selection setter ignore changes while editing.
		/// </summary>
		private bool _settingIp;
		private bool _editing;
		/// <summary>
		/// Set while UpdateIpControls writes the IP controls, so OnIpModified does not take those
		/// writes for user edits.
		/// </summary>
		private bool _updatingIp;
		/// <summary>
		/// Set while the discard warning dialog is open, so UpdateInstances skips rebuilding the
		/// list meanwhile.
		/// </summary>
		private bool _showingWarning;
		/// <summary>
		/// Set while RefreshInstances raises the Instances notification during editing, so
		/// selection changes made by the binding are ignored.
		/// </summary>
		private bool _updatingInstances;
		/// <summary>
		/// Only the first discovery uses FirstTimerInterval; Discover clears this flag.
		/// </summary>
		private bool _firstDiscover = true;
		private readonly int _timerInterval;
		private readonly int _ipTimerInterval;
		/// <summary>
		/// Non-null only while LaunchHmiThread waits for a discovery round; UpdateInstances signals
		/// it when results arrive.
		/// </summary>
		private AutoResetEvent _hmiCheckEvent;
		/// <summary>
		/// Holds the clicked header text, which RefreshInstances matches against the Column
		/// constants; null means the default sort by display name.
		/// </summary>
		private string _sortColumn;
		private ListSortDirection _sortDirection;

		// The actual interval is the specified interval minus the time it took to execute the first discover
		private const int FirstTimerInterval = 500;
		/// <summary>
		/// Used when the constructor receives null for the discovery timer; the IP wait below is
		/// used the same way.
		/// </summary>
		private const int DefaultTimerInterval = 5000;
		private const int DefaultIpTimerInterval = 30000;

		private const int NoBrowserErrorCode = -2147467259; // 0x80004005

		private const int DisableHmiWait = 5000; // Milliseconds to wait before allowing closing of HMI Designer launcher.

		// HMI Designer launch Constants
		private const int HmiPort = 10123;
		/// <summary>
		/// Longest time, in milliseconds, that the HMI launch check waits for a discovery round
		/// before checking the list anyway.
		/// </summary>
		private const int HmiCheckMaxWait = 15000;

		/// <summary>
		/// These strings must equal the column header content, because OnColumnHeaderClick stores
		/// Content.ToString() and RefreshInstances switches on it; a header matching none of them
		/// leaves the list in the order discovery returned.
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

		/// <summary>
		/// Null intervals fall back to the defaults, so (false, null, null) gives a 5000 ms
		/// discovery window and a 30000 ms wait after setting an IP.
		/// </summary>
		public DiscoveryViewModel(bool isHmiLauncher, int? timer, int? ipTimer)
		{
			_isHmiLauncher = isHmiLauncher;
			_timerInterval = timer ?? DefaultTimerInterval;
			_ipTimerInterval = ipTimer ?? DefaultIpTimerInterval;

			_discovery = new Discovery();
			_server = new ServerConnection();
		}

		/// <summary>
		/// Falls back to an empty string when the assembly location has no directory.
		/// </summary>
		private string AssemblyLocation => Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) ?? "";
		private string HmiDesignerPath => ConfigurationManager.AppSettings["HMIDesignerPath"] ?? "";
		/// <summary>
		/// The two parts are joined without a separator, so the configured path must begin with its
		/// own directory separator to point inside the assembly folder.
		/// </summary>
		private string HmiDesignerFile => AssemblyLocation + HmiDesignerPath;

		public void Initialize()
		{
			// The collection exists before the view is shown, so the list binding has something to
			// read at once.
			Instances = new ObservableCollection<InstanceItem>();

			if (_isHmiLauncher)
			{
				Logger.Info("Opening GoHMI Designer Launcher view.");

				_hmiDesignerView = new HMIDesignerView { DataContext = this, Icon = AppIcon };
				_hmiDesignerView.Show();
				_hmiDesignerView.ColumnHeaderClickEvent += OnColumnHeaderClick;
				_hmiDesignerView.InstancesDoubleClickEvent += OnInstancesDoubleClick;
			}
			else
			{
				_view = new DiscoveryView { DataContext = this, Icon = AppIcon };
				_view.Show();
				_view.IpModifiedEvent += OnIpModified;
				_view.ColumnHeaderClickEvent += OnColumnHeaderClick;
			}

			// Status changes from discovery refresh DisplayStatus and CanApply through
			// OnStatusChanged.
			_discovery.StatusChangedEvent += OnStatusChanged;

			// The first call uses the short interval, so the list fills soon after the window
			// opens.
			Discover();
		}

		#region Bindings

		/// <summary>
		/// Windows wants icons as bitmaps and WPF has standard wrappers to convert bitmaps to icons, but not the other way around.
		/// This property converts the application icon to an image source.
		/// </summary>
		public static ImageSource AppIcon
		{
			get
			{
				// A new BitmapSource is built from the icon handle on every read of this property.
				var source = Imaging.CreateBitmapSourceFromHIcon(
					Resources.ICON_GoPxL.Handle,
					Int32Rect.Empty,
					BitmapSizeOptions.FromEmptyOptions());

				return source;
			}
		}

		/// <summary>
		/// Empty string rather than null when nothing is selected; the ports below return -1 in
		/// that case.
		/// </summary>
		public string ApplicationId => SelectedInstance?.AppId ?? "";

		public string Version => SelectedInstance?.AppVersion;

		/// <summary>
		/// While editing, a title of "Name" becomes "* Name".
		/// </summary>
		public string Title => Editing ? EditingMarker + " " + DisplayName : DisplayName;

		public int WebPort => SelectedInstance?.WebPort ?? -1;

		public int ControlPort => SelectedInstance?.ControlPort ?? -1;

		public int GdpPort => SelectedInstance?.GdpPort ?? -1;

		public string SerialNumber => SelectedInstance?.SerialNumber;

		public string Model => SelectedInstance?.DeviceModel;

		public string DisplayName => SelectedInstance?.DisplayName;

		public string DisplayStatus => SelectedInstance?.DisplayStatus;

		public string DisplayWebPort => SelectedInstance?.DisplayWebPort;

		public string DisplayControlPort => SelectedInstance?.DisplayControlPort;

		public string DisplayGdpPort => SelectedInstance?.DisplayGdpPort;

		public bool IsRemote => SelectedInstance?.IsRemote ?? false;

		/// <summary>
		/// True only when something is selected and its display name is non-empty, since Title is
		/// built from DisplayName.
		/// </summary>
		public bool IsApplication => Title?.Length > 0;

		/// <summary>
		/// A sensor has a non-empty model other than "GoMax"; with no selection Model is null, so
		/// IsPc is true and IsSensor false.
		/// </summary>
		public bool IsSensor => Model?.Length > 0 && !IsGoMax;

		public bool IsGoMax => Model == "GoMax";

		public bool IsPc => string.IsNullOrEmpty(Model);

		/// <summary>
		/// Editing is allowed only for a selected local sensor and not while an IP change is
		/// pending.
		/// </summary>
		public bool CanEdit => SelectedInstance != null && IsSensor && !IsRemote && !_settingIp;

		public bool CanRefresh => !_isDiscovering && !IsAutoRefresh;

		/// <summary>
		/// Checks the disk every time it is read, so it follows the file appearing or disappearing
		/// after PropertyChanged is raised.
		/// </summary>
		public bool CanLaunchHmi => SelectedInstance != null && File.Exists(HmiDesignerFile);

		/// <summary>
		/// The setter only notifies Title; CanApply and the other dependents are raised by the
		/// callers.
		/// </summary>
		public bool Editing
		{
			get => _editing;

			set
			{
				_editing = value;
				OnPropertyChanged("Title");
			}
		}

		/// <summary>
		/// Any null value read from the three IP controls makes this false; otherwise at least one
		/// of DHCP, address, mask or gateway must differ from the selected instance.
		/// </summary>
		public bool CanApply
		{
			get
			{
				var address = _view.IpAddress.ViewModel.GetIpAddress();
				var mask = _view.Mask.ViewModel.GetIpAddress();
				var gateway = _view.Gateway.ViewModel.GetIpAddress();

				return SelectedInstance != null &&
					address != null &&
					mask != null &&
					gateway != null &&
					(
						SelectedInstance.Dhcp != IsDhcp ||
						SelectedInstance.Address != address ||
						SelectedInstance.Mask != mask ||
						SelectedInstance.Gateway != gateway
					);
			}
		}

		/// <summary>
		/// While editing, the setter stays silent; RefreshInstances raises the notification itself
		/// afterwards, with _updatingInstances set.
		/// </summary>
		public ObservableCollection<InstanceItem> Instances
		{
			get => _instances;

			set
			{
				_instances = value;
				if (!Editing) OnPropertyChanged("Instances");
			}
		}

		public Instance SelectedInstance => SelectedInstanceItem?.Instance;

		/// <summary>
		/// Changing selection either discards pending edits with a warning or, when not editing,
		/// copies the old instance back from its snapshot. It then loads the new instance into the
		/// IP controls and refreshes every dependent binding.
		/// </summary>
		public InstanceItem SelectedInstanceItem
		{
			get => _selectedInstance;

			set
			{
				if (Editing)
				{
					// Returning here keeps the old selection, so a list rebuild or a pending SetIp
					// cannot end an edit in progress.
					if (_updatingInstances || _settingIp) return;

					var message = "Discarding changes.";
					_showingWarning = true;
					Logger.Warn(message);
					MessageBox.Show(message, "GoPxL Discovery", MessageBoxButton.OK, MessageBoxImage.Warning);
					_showingWarning = false;
					Editing = false;
				}
				else
				{
					// When not editing, fields changed on the previous instance are put back from
					// its snapshot.
					if (_selectedInstance?.Instance.OriginalInstance != null)
						_selectedInstance.Instance.Copy(_selectedInstance.Instance.OriginalInstance);
				}

				_selectedInstance = value;

				// The new selection starts without a snapshot, so SetEditingProperties or
				// OnRestoreDefaults takes a fresh one on the next edit.
				if (_selectedInstance != null)
					_selectedInstance.Instance.OriginalInstance = null;

				// A null selection keeps the remembered AppId, so the next rebuild can still find
				// it.
				if (_selectedInstance != null)
					_previousSelectedInstance = _selectedInstance.AppId;

				// The controls are loaded before CanApply is raised, so CanApply compares the
				// instance against its own values.
				UpdateIpControls();
				OnPropertyChanged("SelectedInstanceItem");
				OnPropertyChanged("IsSensor");
				OnPropertyChanged("IsApplication");
				OnPropertyChanged("Title");
				OnPropertyChanged("DisplayName");
				OnPropertyChanged("IsDhcp");
				OnPropertyChanged("CanApply");
				OnPropertyChanged("DisplayStatus");
				OnPropertyChanged("CanEdit");
				OnPropertyChanged("CanLaunchHmi");
				foreach (var item in Instances) item.UpdateControls();
			}
		}

		/// <summary>
		/// Turning on clears row tooltips and starts a discovery, which UpdateInstances then
		/// repeats after each round. Turning off stops the discovery and timer, clears
		/// _isDiscovering and rebuilds the list at once from what was found so far.
		/// </summary>
		public bool IsAutoRefresh
		{
			get => _autoRefresh;

			set
			{
				_autoRefresh = value;
				if (_autoRefresh)
				{
					foreach (var item in Instances)
					{
						item.ItemTooltip = null;
						item.UpdateControls();
					}

					Logger.Info("Auto refreshing.");
					Discover();
				}
				else
				{
					Logger.Info("Stopping auto refresh.");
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
		/// Toggling DHCP recomputes Editing by comparing against the selected instance.
		/// </summary>
		public bool IsDhcp
		{
			get => _isDhcp;

			set
			{
				_isDhcp = value;
				SetEditingProperties();
				OnPropertyChanged("CanApply");
			}
		}

		/// <summary>
		/// Each command is created once on first read; its canExecute always returns true, so the
		/// command never disables itself.
		/// </summary>
		public ICommand RefreshCommand
		{
			get
			{
				return _refreshCommand ?? (_refreshCommand = new RelayCommand(execute =>
				{
					OnRefresh();
				}, canExecute =>
				{
					return true;
				}));
			}
		}

		public ICommand LaunchCommand
		{
			get
			{
				return _launchCommand ?? (_launchCommand = new RelayCommand(execute =>
				{
					OnLaunch();
				}, canExecute =>
				{
					return true;
				}));
			}
		}

		public ICommand HmiCommand
		{
			get
			{
				return _hmiCommand ?? (_hmiCommand = new RelayCommand(execute =>
				{
					OnHmi();
				}, canExecute =>
				{
					return true;
				}));
			}
		}

		public ICommand ApplyCommand
		{
			get
			{
				return _applyCommand ?? (_applyCommand = new RelayCommand(execute =>
				{
					OnApply();
				}, canExecute =>
				{
					return true;
				}));
			}
		}

		public ICommand RestoreDefaultsCommand
		{
			get
			{
				return _restoreDefaultsCommand ?? (_restoreDefaultsCommand = new RelayCommand(execute =>
				{
					OnRestoreDefaults();
				}, canExecute =>
				{
					return true;
				}));
			}
		}

		public ICommand RestartDeviceCommand
		{
			get
			{
				return _restartDeviceCommand ?? (_restartDeviceCommand = new RelayCommand(execute =>
				{
					OnRestartDevice();
				}, canExecute =>
				{
					return true;
				}));
			}
		}

		public ICommand RestoreFactoryCommand
		{
			get
			{
				return _restoreFactoryCommand ?? (_restoreFactoryCommand = new RelayCommand(execute =>
				{
					OnRestoreFactory();
				}, canExecute =>
				{
					return true;
				}));
			}
		}
		#endregion

		#region Event handlers

		private void OnRefresh()
		{
			Logger.Info("Refreshing.");
			Discover();
		}

		private void OnLaunch()
		{
			if (SelectedInstance == null)
				return;

			string url;
			try
			{
				url = new Uri(SelectedInstance.WebPort == 0 ?
					$"http://{SelectedInstance.DisplayAddress}/" :
					$"http://{SelectedInstance.DisplayAddress}:{SelectedInstance.WebPort}").ToString();
			}
			catch (UriFormatException ex)
			{
				Logger.Error(ex, $"Error in launching GUI for {SelectedInstance.AppName}.");
				MessageBox.Show(ex.Message);
				return;
			}

			try
			{
				// Process.Start on a URL hands it to the system's default handler.
				Process.Start(url);
				Logger.Info($"Launching GoPxL GUI for at {url}.");
			}
			catch (System.ComponentModel.Win32Exception ex)
			{
				Logger.Error(ex, $"Error in launching GUI for {SelectedInstance.AppName} at {url}.");
				// Only this error code is shown to the user; other Win32 errors are only logged.
				if (ex.ErrorCode == NoBrowserErrorCode)
					MessageBox.Show(ex.Message);
			}
			catch (Exception ex)
			{
				Logger.Error(ex, $"Error in launching GUI for {SelectedInstance.AppName} at {url}.");
				MessageBox.Show(ex.Message);
			}
		}

		private void OnHmi()
		{
			LaunchHmi();
		}

		/// <summary>
		/// Writes the control values into the instance and sends them with SetIp. A worker thread
		/// then waits _ipTimerInterval (30000 ms by default) before clearing _settingIp and Editing
		/// and discovering again.
		/// </summary>
		private void OnApply()
		{
			SelectedInstance.Dhcp = IsDhcp;
			SelectedInstance.Address = _view.IpAddress.ViewModel.GetIpAddress();
			SelectedInstance.Mask = _view.Mask.ViewModel.GetIpAddress();
			SelectedInstance.Gateway = _view.Gateway.ViewModel.GetIpAddress();

			// From here until the worker thread finishes, CanEdit is false and the selection
			// setter ignores changes while editing.
			_settingIp = true;
			OnPropertyChanged("CanEdit");
			Mouse.OverrideCursor = Cursors.Wait;

			Logger.Info($"Setting IP for {SelectedInstance.Address}.");
			_discovery.SetIp(SelectedInstance);

			new Thread(() =>
			{
				// Give the instance enough time to respond.
				Thread.Sleep(_ipTimerInterval);
				// The cursor override belongs to the UI thread, so it is cleared through the
				// dispatcher.
				Application.Current.Dispatcher.BeginInvoke((Action)(() =>
				{
					Mouse.OverrideCursor = null;
				}));

				_settingIp = false;
				Editing = false;
				OnPropertyChanged("CanEdit");

				// Called from the worker thread; if a discovery is already running, Discover
				// returns without starting another.
				Discover();
			}).Start();
		}

		/// <summary>
		/// Takes a snapshot before changing anything, then loads fixed values into the IP controls
		/// and turns DHCP off.
		/// </summary>
		private void OnRestoreDefaults()
		{
			Editing = true;

			if (SelectedInstance.OriginalInstance == null)
				SelectedInstance.OriginalInstance = new Instance(SelectedInstance);

			Logger.Info("Restoring factory defaults.");
			// Writing the field skips the IsDhcp setter, so its edit check does not run here and
			// Editing keeps the value set above.
			_isDhcp = false;
			_view.IpAddress.ViewModel.SetIpAddress("192.168.1.10");
			_view.Mask.ViewModel.SetIpAddress("255.255.255.0");
			_view.Gateway.ViewModel.SetIpAddress("0.0.0.0");
			OnPropertyChanged("SelectedInstance");
			OnPropertyChanged("Title");
			OnPropertyChanged("CanApply");
		}

		private void OnRestartDevice()
		{
			// Nothing is sent unless the user answers Yes.
			if (
				MessageBox.Show(
					$"Are you sure you want to shut down and restart the GoPxL instance with ID {SelectedInstance.AppId}?" +
					$"{Environment.NewLine}This will result in reloading the default job and discard any unsaved changes made to the current job.",
					"GoPxL Discovery",
					MessageBoxButton.YesNo,
					MessageBoxImage.Warning)
				==
				MessageBoxResult.No
			) return;

			Logger.Info($"Restarting device {SelectedInstance.Address} {SelectedInstance.ControlPort}.");
			_server.RestartDevice(SelectedInstance.Address, SelectedInstance.ControlPort);
		}

		private void OnRestoreFactory()
		{
			if (
				MessageBox.Show(
					"Are you sure you want to factory restore your device?" +
					$"{Environment.NewLine}All configuration options and jobs will be lost.",
					"GoPxL Discovery",
					MessageBoxButton.YesNo,
					MessageBoxImage.Warning)
				==
				MessageBoxResult.No
			)
				return;

			Logger.Info($"Factory restore {SelectedInstance.Address} {SelectedInstance.ControlPort}.");
			_server.RestoreFactory(SelectedInstance.Address, SelectedInstance.ControlPort);
		}

		/// <summary>
		/// Runs on a timer thread when the discovery window ends; it stops discovery and the timer,
		/// then UpdateInstances moves the rest to the dispatcher.
		/// </summary>
		public void OnDiscoveryTimerElapsed(object sender, ElapsedEventArgs e)
		{
			_discovery.StopDiscovery();
			_discoveryTimer?.Stop();
			_discoveryTimer = null;

			UpdateInstances();
		}

		public void OnIpModified(object sender, EventArgs e)
		{
			// Edit detection is skipped while UpdateIpControls fills the controls, but CanApply is
			// still refreshed.
			if(!_updatingIp) SetEditingProperties();
			OnPropertyChanged("CanApply");
		}

		public void OnColumnHeaderClick(object sender, RoutedEventArgs e)
		{
			// Controls that are not Gridview columns can also fire this event, ignore those, and the
			// empty padding header right of the last column.
			if (!(sender is GridViewColumnHeader column) || column.Content == null) return;

			var header = column.Content.ToString();

			// A second click on the same ascending column switches it to descending; any other
			// click sorts ascending. For example, "Version", "Version", "Web port" gives
			// ascending, descending, then ascending by web port.
			if (header == _sortColumn && _sortDirection == ListSortDirection.Ascending)
				_sortDirection = ListSortDirection.Descending;
			else
				_sortDirection = ListSortDirection.Ascending;

			_sortColumn = header;
			// Re-sorts the items already listed, without a new discovery.
			RefreshInstances(Instances.Select(item => item.Instance).ToList());
		}

		public void OnInstancesDoubleClick(object sender, MouseButtonEventArgs e)
		{
			// Only in launcher mode, with the designer file present, and only for a left-button
			// double click.
			if (!_isHmiLauncher ||
				!CanLaunchHmi ||
				e.ChangedButton != MouseButton.Left
			) return;

			LaunchHmi();
		}

		public void OnStatusChanged(object sender, EventArgs e)
		{
			OnPropertyChanged("DisplayStatus");
			OnPropertyChanged("CanApply");
		}

		#endregion Event handlers

		#region Private methods

		/// <summary>
		/// Starts one discovery round and a timer whose elapse ends it: 500 ms for the first round,
		/// _timerInterval afterwards.
		/// </summary>
		private void Discover()
		{
			// Dirty solution to avoid invoking a new discovery while another one is already going.
			if (_isDiscovering) return;
			_isDiscovering = true;
			OnPropertyChanged("CanRefresh");

			_discovery.StartDiscovery();

			// The first discover time is shorter.
			_discoveryTimer = new Timer { Interval = _firstDiscover ? FirstTimerInterval : _timerInterval };
			_discoveryTimer.Elapsed += OnDiscoveryTimerElapsed;
			_discoveryTimer.Start();

			_firstDiscover = false;
		}

		/// <summary>
		/// Skipped in launcher mode, which has no IP controls. _updatingIp is set around the writes
		/// so the resulting modify events do not count as edits.
		/// </summary>
		private void UpdateIpControls()
		{
			if (_isHmiLauncher || SelectedInstance == null) return;

			_updatingIp = true;

			_isDhcp = SelectedInstance.Dhcp;
			_view.IpAddress.ViewModel.SetIpAddress(SelectedInstance?.Address);
			_view.Mask.ViewModel.SetIpAddress(SelectedInstance?.Mask);
			_view.Gateway.ViewModel.SetIpAddress(SelectedInstance?.Gateway);

			_updatingIp = false;
		}

		/// <summary>
		/// Everything runs on the dispatcher. _isDiscovering is cleared before the auto refresh
		/// call, since Discover returns at once while it is set, and the HMI check is signalled
		/// last, after the list is rebuilt.
		/// </summary>
		private void UpdateInstances()
		{
			Application.Current.Dispatcher.BeginInvoke((Action)(() =>
			{
				var instances = _discovery.GetInstances();

				// The list is not rebuilt while the discard warning is open; the discovery goes on.
				if (!_showingWarning) RefreshInstances(instances);

				_isDiscovering = false;
				OnPropertyChanged("CanRefresh");
				OnPropertyChanged("CanLaunchHmi");
				OnPropertyChanged("CanEdit");

				if (IsAutoRefresh)
					Discover();

				if (_hmiCheckEvent != null)
					_hmiCheckEvent.Set();
			}));
		}

		/// <summary>
		/// Rebuilds the rows from the instances: it sorts them, adds a tooltip unless auto refresh
		/// is on, and reselects the remembered AppId or else the first row, but only when not
		/// editing.
		/// </summary>
		private void RefreshInstances(List<Instance> instances)
		{
			Instances = new ObservableCollection<InstanceItem>();

			if (instances.Count > 0)
			{
				// The default sort tolerates null instances through the null-conditional selector.
				if (_sortColumn == null)
					Sort(ref instances, instance => instance?.DisplayName);
				else
				{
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

				foreach (var instance in instances)
				{
					var tooltip = IsAutoRefresh ? null : instance.DisplayName + Environment.NewLine + instance.AppId;
					Instances.Add(new InstanceItem(instance, false, tooltip));
				}

				var newSelected = Instances.FirstOrDefault(item => item.AppId == _previousSelectedInstance);
				if (!Editing) SelectedInstanceItem = newSelected ?? Instances[0];
			}

			// While editing, the selection setter sees this flag and ignores selection changes
			// caused by the Instances notification.
			if (Editing) _updatingInstances = true;
			OnPropertyChanged("Instances");
			_updatingInstances = false;

			foreach (var item in Instances) 
				item.UpdateControls();
		}

		/// <summary>
		/// OrderBy and OrderByDescending are stable, so equal keys keep the discovery order; if an
		/// ArgumentNullException is caught, the list stays as it was passed in.
		/// </summary>
		private void Sort<TKey>(ref List<Instance> list, Func<Instance, TKey> sorter)
		{
			try
			{
				if (_sortDirection == ListSortDirection.Ascending)
					list = list.OrderBy(sorter).ToList();
				else
					list = list.OrderByDescending(sorter).ToList();
			}
			catch (ArgumentNullException ex)
			{
				Logger.Error(ex, "Found empty instance in sorting.");
			}
		}

		/// <summary>
		/// Runs on a new thread because LaunchHmiThread blocks while waiting and sleeping.
		/// </summary>
		private void LaunchHmi()
		{
			new Thread(() =>
			{
				LaunchHmiThread();
			}).Start();
		}

		private void LaunchHmiThread()
		{
			// The selection is captured once, so later selection changes do not affect this
			// launch.
			var selected = SelectedInstance;
			if (selected == null) return;

			Application.Current.Dispatcher.BeginInvoke((Action)(() =>
			{
				Mouse.OverrideCursor = Cursors.Wait;
			}));

			// The check runs only without auto refresh and with a discovery interval of at most
			// 5000 ms; the default 5000 checks, while 10000 skips it.
			var performChecks = !IsAutoRefresh && _timerInterval <= DisableHmiWait;
			if (performChecks)
			{
				Logger.Info("Checking that HMI Designer can be started.");
				_hmiCheckEvent = new AutoResetEvent(false);
				// If a discovery is already running, this call returns, and that round's
				// UpdateInstances still signals the event.
				Discover();
				// The discovery should generate a new event from UDP message. Otherwise we timeout after the maximum wait time.
				_hmiCheckEvent.WaitOne(HmiCheckMaxWait);
				_hmiCheckEvent.Dispose();
				_hmiCheckEvent = null;
				// The launch is cancelled when the selected AppId is missing from the list after
				// the check.
				if (Instances.All(item => item.AppId != selected.AppId))
				{
					MessageBox.Show($"The selected instance {selected.DisplayName} is not running", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
					Logger.Error($"The selected instance {selected.DisplayName} is not running");
					Application.Current.Dispatcher.BeginInvoke((Action)(() =>
					{
						Mouse.OverrideCursor = null;
					}));
					return;
				}
			}

			// These are blocking calls since they avoid spamming the thread, but must encapsulate a new thread.
			Logger.Info("Starting HMI Designer.");
			// The designer starts on its own thread; a failure to start is only logged.
			new Thread(() =>
			{
				try
				{
					new Process
					{
						StartInfo =
						{
							FileName = HmiDesignerFile,
							Arguments = $"--host={selected.Address} --port={HmiPort}"
						}
					}.Start();
				}
				catch (Exception ex)
				{
					Logger.Error(ex, $"Failed to start HMI Designer {HmiDesignerFile} with arguments {selected.Address} {HmiPort}.");
				}
			}).Start();

			// Wait a moment before enabling closing of the launcher.
			Thread.Sleep(DisableHmiWait);
			Application.Current.Dispatcher.BeginInvoke((Action)(() =>
			{
				Mouse.OverrideCursor = null;
			}));

			Application.Current.Dispatcher.BeginInvoke((Action)(() => _hmiDesignerView.Close()));
		}

		/// <summary>
		/// Editing becomes true when the controls differ from the selected instance in any of DHCP,
		/// address, mask or gateway. A snapshot is taken the first time it becomes true, so the
		/// original values can be copied back later.
		/// </summary>
		private void SetEditingProperties()
		{
			var address = _view.IpAddress.ViewModel.GetIpAddress();
			var mask = _view.Mask.ViewModel.GetIpAddress();
			var gateway = _view.Gateway.ViewModel.GetIpAddress();

			Editing = SelectedInstance != null &&
				(
					SelectedInstance.Dhcp != IsDhcp ||
					SelectedInstance.Address != address ||
					SelectedInstance.Mask != mask ||
					SelectedInstance.Gateway != gateway
				);

			if (Editing && SelectedInstance.OriginalInstance == null)
				SelectedInstance.OriginalInstance = new Instance(SelectedInstance);
		}

		#endregion Private methods
	}
}
