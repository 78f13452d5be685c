using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using System.Windows.Forms.Integration;
using System.Windows.Input;
using System.Windows.Threading;
using NLog;

using GoPxLEmulator.ViewModel;
using GoPxLManager.Model;
using GoPxLManager.View;
using GoPxLNETCommon.Model;
using GoPxLNETCommon.ViewModel;
using MessageBox = System.Windows.MessageBox;

namespace GoPxLManager.ViewModel
{
    /// <summary>
    /// View model of the main window: the instances, their status polled once per second, and the
    /// actions on the selected one. Start and stop run off the UI thread, since a Windows service
    /// takes up to a minute. The window is created when it is first shown and dropped when it
    /// closes; the instances stay.
    /// </summary>
    public class ManagerViewModel : INotifyPropertyChanged, IManagerViewModel
    {
        private static readonly NLog.Logger Logger = LogManager.GetCurrentClassLogger();

        private const int PollInterval = 1000; // (ms)

        private readonly IInstanceControl _control;
        private readonly IServiceConfig _config;
        private readonly List<ServiceInstance> _instances;
        private readonly ISettingsViewModel _settingsViewModel;
        /// <summary>
        /// ApplicationIds of the instances whose web page opens once they run.
        /// </summary>
        private readonly HashSet<string> _browserPending = new HashSet<string>();
        /// <summary>
        /// Process-mode instances to start at launch, once their status is known.
        /// </summary>
        private readonly List<ServiceInstance> _autoLaunchPending = new List<ServiceInstance>();
        private readonly EmulatorViewModel _emulatorViewModel = new EmulatorViewModel();
        private ObservableCollection<ServiceItem> _services;
        private string _shownStatuses;
        private bool _isEmulating;
        private ManagerView _view;
        private AboutView _aboutView;
        private DispatcherTimer _timer;
        private ICommand _startCommand;
        private ICommand _stopCommand;
        private ICommand _launchCommand;
        private ICommand _deleteCommand;
        private ICommand _aboutCommand;
        private ICommand _addCommand;
        private ICommand _configureCommand;
        private ICommand _settingsCommand;

        public ManagerViewModel(IInstanceControl control, IServiceConfig config, List<ServiceInstance> instances, ISettingsViewModel settingsViewModel)
        {
            _control = control;
            _config = config;
            _instances = instances;
            _settingsViewModel = settingsViewModel;
        }

        /// <summary>
        /// The list entries, one per instance, made when the window first asks for them.
        /// </summary>
        public ObservableCollection<ServiceItem> Services =>
            _services ?? (_services = new ObservableCollection<ServiceItem>(_instances.Select(service => new ServiceItem(this, service, false))));

        public string ApplicationName => Program.ApplicationName;

        public string Version => Assembly.GetExecutingAssembly().GetName().Version?.ToString();

        public bool CanStart => SelectedService?.IsStopped() == true && SelectedService.RequestedStatus != ServiceStatus.StartPending;

        public bool CanStop => SelectedService?.IsStopped() == false;

        public bool CanLaunch => SelectedService?.Status == ServiceStatus.Running;

        public bool CanDelete => SelectedService?.IsStopped() == true;

        public bool CanConfigure => SelectedService?.IsStopped() == true;

        public ICommand StartCommand => _startCommand ?? (_startCommand = new RelayCommand(
                                            execute: _ => OnStart(),
                                            canExecute: _ => true));

        public ICommand StopCommand => _stopCommand ?? (_stopCommand = new RelayCommand(
                                            execute: _ => OnStop(),
                                            canExecute: _ => true));

        public ICommand LaunchCommand => _launchCommand ?? (_launchCommand = new RelayCommand(
                                            execute: _ => LaunchBrowser(SelectedService),
                                            canExecute: _ => true));

        public ICommand DeleteCommand => _deleteCommand ?? (_deleteCommand = new RelayCommand(
                                            execute: _ => OnDelete(),
                                            canExecute: _ => true));

        public ICommand AboutCommand => _aboutCommand ?? (_aboutCommand = new RelayCommand(
                                            execute: _ => OnAbout(),
                                            canExecute: _ => true));

        public ICommand AddCommand => _addCommand ?? (_addCommand = new RelayCommand(
                                            execute: _ => OnAdd(),
                                            canExecute: _ => true));

        public ICommand ConfigureCommand => _configureCommand ?? (_configureCommand = new RelayCommand(
                                            execute: _ => OnConfigure(),
                                            canExecute: _ => true));

        public ICommand SettingsCommand => _settingsCommand ?? (_settingsCommand = new RelayCommand(
                                            execute: _ => ShowSettingsWindow(),
                                            canExecute: _ => true));

        private ServiceInstance SelectedService => _services?.FirstOrDefault(item => item.Selected)?.Service;

        /// <summary>
        /// Starts the status polling, and with IsAutoLaunch the process-mode instances (Windows
        /// services are left to the service manager).
        /// </summary>
        public void Start()
        {
            if (Program.Config.IsAutoLaunch)
            {
                _autoLaunchPending.AddRange(_instances.Where(service => service.Instance.Mode == ServiceMode.Process));
            }
            _timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(PollInterval) };
            _timer.Tick += (sender, e) => Poll();
            _timer.Start();
        }

        /// <summary>
        /// Stops the polling and the process-mode instances, and closes the windows.
        /// </summary>
        public void Shutdown()
        {
            _timer?.Stop();
            foreach (var service in _instances.Where(service => service.Instance.Mode == ServiceMode.Process && !service.IsStopped()))
            {
                _control.Stop(service);
            }
            _aboutView?.Close();
            _view?.Close();
        }

        public void ShowManagerWindow()
        {
            if (_view == null)
            {
                _view = new ManagerView
                {
                    DataContext = this,
                    Title = Program.ApplicationName,
                    WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    Icon = TrayHandler.AppIcon
                };
                _view.ClosingEvent += (sender, e) => { _view = null; };
                ElementHost.EnableModelessKeyboardInterop(_view);
                _view.Show();
            }
            else
            {
                if (_view.WindowState == WindowState.Minimized)
                    _view.WindowState = WindowState.Normal;
                _view.Activate();
            }
        }

        /// <summary>
        /// The lowest control port from BasePort, in steps of PortOffset, whose port and Gdp port
        /// no instance uses.
        /// </summary>
        public int GetNextControlPort()
        {
            var controlPorts = GetUsedControlPorts();
            var gdpPorts = GetUsedGdpPorts();
            var port = Defines.BasePort;
            while (controlPorts.Contains(port) || gdpPorts.Contains(port) ||
                   controlPorts.Contains(port + Defines.GdpOffset) || gdpPorts.Contains(port + Defines.GdpOffset))
            {
                port += Defines.PortOffset;
            }
            return port;
        }

        /// <summary>
        /// The lowest web port from DefaultWebPort that no instance uses.
        /// </summary>
        public int GetNextWebPort()
        {
            var webPorts = GetUsedWebPorts();
            var port = Defines.DefaultWebPort;
            while (webPorts.Contains(port))
            {
                port++;
            }
            return port;
        }

        public List<int> GetUsedWebPorts()
        {
            return _instances.Select(service => service.AppConfig.WebPort).ToList();
        }

        public List<int> GetUsedControlPorts()
        {
            return _instances.Select(service => service.AppConfig.ControlPort).ToList();
        }

        public List<int> GetUsedGdpPorts()
        {
            return _instances.Select(service => service.AppConfig.ControlPort + Defines.GdpOffset).ToList();
        }

        public List<ServiceItem> GetServices()
        {
            return Services.ToList();
        }

        public bool AreRunningInstances()
        {
            return _instances.Any(service => !service.IsStopped());
        }

        public bool AreRunningProcesses()
        {
            return _instances.Any(service => service.Instance.Mode == ServiceMode.Process && !service.IsStopped());
        }

        public bool IsEmulating()
        {
            return _emulatorViewModel.IsEmulating;
        }

        /// <summary>
        /// Opens the package (a .gpsup file) in the emulator window, on the emulator's ports.
        /// </summary>
        public void Emulate(string sourceFile)
        {
            Logger.Info($"Emulating {sourceFile}.");
            _emulatorViewModel.Emulate(sourceFile, EmulatorViewModel.DefaultEmulationWebPort, EmulatorViewModel.EmulationBasePort);
        }

        public void OnServicesSelectionChanged()
        {
            if (_services == null) return;
            foreach (var item in _services)
            {
                item.UpdateControls();
            }
            UpdateControls();
        }

        /// <summary>
        /// One polling round: status requests for every instance, the replies applied, port
        /// conflicts marked, and the launches that waited for a status or for a running instance.
        /// </summary>
        private void Poll()
        {
            _control.AddServiceInfoRequest(_instances.Cast<Instance>().ToList());
            foreach (var service in _instances)
            {
                Instance instance = service;
                _control.ReadServiceInfo(ref instance);
                // Another instance that is not stopped holds the same web or control port.
                service.Duplicate = _instances.Any(other => !ReferenceEquals(other, service) && !other.IsStopped() &&
                    (other.AppConfig.WebPort == service.AppConfig.WebPort || other.AppConfig.ControlPort == service.AppConfig.ControlPort));
                if (service.Status == ServiceStatus.Running && _browserPending.Remove(service.AppConfig.ApplicationId))
                {
                    LaunchBrowser(service);
                }
            }

            // The settings' emulation-dependent states follow an emulation's start and end.
            if (IsEmulating() != _isEmulating)
            {
                _isEmulating = !_isEmulating;
                _settingsViewModel.UpdateEmulatingStatus();
            }

            foreach (var service in _autoLaunchPending.Where(service => service.Status != ServiceStatus.Unknow).ToList())
            {
                _autoLaunchPending.Remove(service);
                if (service.IsStopped() && !service.Duplicate)
                {
                    StartInstance(service);
                }
            }

            // ServiceItem raises no change of its Status, so the list is redrawn when a shown
            // text changes.
            var shownStatuses = string.Join("\n", _instances.Select(service => service.StatusDescription));
            if (_services != null && shownStatuses != _shownStatuses)
            {
                CollectionViewSource.GetDefaultView(_services).Refresh();
                UpdateControls();
            }
            _shownStatuses = shownStatuses;
        }

        private void OnStart()
        {
            var service = SelectedService;
            if (service == null || !CanStart) return;
            StartInstance(service);
        }

        /// <summary>
        /// With IsAutoLaunchBrowser the instance's web page opens once it runs.
        /// </summary>
        private void StartInstance(ServiceInstance service)
        {
            Logger.Info($"Starting instance {service.AppConfig.Title} {service.AppConfig.ApplicationId}.");
            if (Program.Config.IsAutoLaunchBrowser)
            {
                _browserPending.Add(service.AppConfig.ApplicationId);
            }
            service.RequestedStatus = ServiceStatus.StartPending;
            UpdateControls();
            Task.Run(() => _control.Start(service));
        }

        private void OnStop()
        {
            var service = SelectedService;
            if (service == null) return;
            if (!PasswordPromptViewModel.Authorize($"Stop the instance {service.AppConfig.Title}?")) return;
            Logger.Info($"Stopping instance {service.AppConfig.Title} {service.AppConfig.ApplicationId}.");
            _browserPending.Remove(service.AppConfig.ApplicationId);
            service.RequestedStatus = ServiceStatus.StopPending;
            UpdateControls();
            Task.Run(() => _control.Stop(service));
        }

        private void OnDelete()
        {
            var service = SelectedService;
            if (service == null) return;
            if (MessageBox.Show($"Do you want to delete the instance {service.AppConfig.Title}?", Program.ApplicationName,
                    MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                return;
            if (!PasswordPromptViewModel.Authorize($"Delete the instance {service.AppConfig.Title}?")) return;

            _config.DeleteStorage(service);
            // DeleteStorage reports its failures itself; the instance stays listed then.
            if (Directory.Exists(FileManager.InstanceFolder(service))) return;
            _instances.Remove(service);
            _services.Remove(_services.First(item => ReferenceEquals(item.Service, service)));
            UpdateControls();
        }

        /// <summary>
        /// The dialog proposes the next free title and ports on any address, in process mode.
        /// </summary>
        private void OnAdd()
        {
            if (!PasswordPromptViewModel.Authorize("Add an instance?")) return;
            var number = 1;
            while (_instances.Any(other => other.AppConfig.Title == $"{Defines.DefaultInstanceTitlePrefix} {number}"))
                number++;
            var service = new ServiceInstance($"{Defines.DefaultInstanceTitlePrefix} {number}")
            {
                AppConfig = { IpAddress = Defines.AnyHostAddress, ControlPort = GetNextControlPort(), WebPort = GetNextWebPort() }
            };
            var dialog = new ConfigurationViewModel(this, service, isNew: true);
            if (!dialog.IsConfirmed) return;
            dialog.ApplyTo(service);
            _config.AddStorage(service);
            _instances.Add(service);
            _services?.Add(new ServiceItem(this, service, false));
        }

        /// <summary>
        /// A Windows service is registered under its title, with the address and ports on its
        /// command line and the restart setting in its failure actions: a change replaces the
        /// registration, the old one removed under the old title.
        /// </summary>
        private void OnConfigure()
        {
            var service = SelectedService;
            if (service == null || !service.IsStopped()) return;
            if (!PasswordPromptViewModel.Authorize($"Configure the instance {service.AppConfig.Title}?")) return;
            var dialog = new ConfigurationViewModel(this, service, isNew: false);
            if (!dialog.IsConfirmed) return;
            var old = new ServiceInstance(service);
            if (!dialog.ApplyTo(service)) return;
            _config.ModifyStorage(service);
            if (old.Instance.Mode == ServiceMode.WindowsService)
                _control.Uninstall(old);
            if (service.Instance.Mode == ServiceMode.WindowsService)
                _control.Install(service);
            CollectionViewSource.GetDefaultView(_services).Refresh();
        }

        private void OnAbout()
        {
            if (_aboutView == null)
            {
                _aboutView = new AboutView
                {
                    DataContext = this,
                    Title = "About " + Program.ApplicationName,
                    WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    Icon = TrayHandler.AppIcon
                };
                _aboutView.ClosedEvent += (sender, e) => { _aboutView = null; };
                ElementHost.EnableModelessKeyboardInterop(_aboutView);
                _aboutView.Show();
            }
            else
                _aboutView.Activate();
        }

        /// <summary>
        /// The settings window, modal over the manager window.
        /// </summary>
        public void ShowSettingsWindow()
        {
            _settingsViewModel.ShowSettingsWindow(this, _view);
        }

        /// <summary>
        /// The instance's web page in the default browser; an instance on any address is reached
        /// on localhost.
        /// </summary>
        private static void LaunchBrowser(ServiceInstance service)
        {
            if (service == null) return;
            var address = service.AppConfig.IpAddress == Defines.AnyHostAddress ? Defines.LocalHostAddress : service.AppConfig.IpAddress;
            var url = $"http://{address}:{service.AppConfig.WebPort}/";
            try
            {
                // UseShellExecute sends the URL through the shell, so the default browser opens it.
                Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
                Logger.Info($"Launching {url} for instance {service.AppConfig.Title}.");
            }
            catch (Exception ex)
            {
                Logger.Error(ex, $"Failed to open {url}.");
            }
        }

        private void UpdateControls()
        {
            OnPropertyChanged("CanStart");
            OnPropertyChanged("CanStop");
            OnPropertyChanged("CanLaunch");
            OnPropertyChanged("CanDelete");
            OnPropertyChanged("CanConfigure");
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
