using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Windows.Forms.Integration;
using System.Windows.Input;

using GoPxLManager.Model;
using GoPxLManager.View;
using GoPxLNETCommon.ViewModel;

namespace GoPxLManager.ViewModel
{
    /// <summary>
    /// Dialog for an instance's title, IP address, ports and run mode. The constructor shows it
    /// modally, so IsConfirmed tells after construction whether OK closed it; ApplyTo then writes
    /// the values into an instance. Ports another instance uses and an address on an adapter that
    /// is down are refused: OK stays disabled and Message says why.
    /// </summary>
    public class ConfigurationViewModel : INotifyPropertyChanged
    {
        private readonly ConfigurationView _view;
        private readonly List<int> _usedControlPorts;
        private readonly List<int> _usedGdpPorts;
        private readonly List<int> _usedWebPorts;
        /// <summary>
        /// Addresses not on any adapter: the instance's own and those entered through Other.
        /// </summary>
        private readonly List<string> _otherAddresses = new List<string>();
        private List<KeyValuePair<string, string>> _networkAddresses;
        private ICommand _closeCommand;
        private ICommand _cancelCommand;
        private ICommand _newIpCommand;
        private string _title;
        private string _ipAddress;
        private string _basePort;
        private string _webPort;
        private bool _isWindowsService;
        private bool _restartOnError;
        private string _adapterMessage;
        private string _message;

        /// <summary>
        /// Opens the dialog on the instance's values. A new instance is not in the manager's list
        /// yet; a configured one is, and its own ports do not count as used.
        /// </summary>
        public ConfigurationViewModel(IManagerViewModel manager, ServiceInstance service, bool isNew)
        {
            _title = service.AppConfig.Title;
            _ipAddress = service.AppConfig.IpAddress;
            _basePort = service.AppConfig.ControlPort.ToString();
            _webPort = service.AppConfig.WebPort.ToString();
            _isWindowsService = service.Instance.Mode == ServiceMode.WindowsService;
            _restartOnError = service.Instance.RestartOnError;
            _usedControlPorts = manager.GetUsedControlPorts();
            _usedGdpPorts = manager.GetUsedGdpPorts();
            _usedWebPorts = manager.GetUsedWebPorts();
            if (!isNew)
            {
                _usedControlPorts.Remove(service.AppConfig.ControlPort);
                _usedGdpPorts.Remove(service.AppConfig.ControlPort + Defines.GdpOffset);
                _usedWebPorts.Remove(service.AppConfig.WebPort);
            }
            RefreshAddresses();

            _view = new ConfigurationView
            {
                DataContext = this,
                Title = isNew ? "Add instance" : "Configure instance",
                WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen,
                Icon = TrayHandler.AppIcon
            };
            _view.DropDownEvent += (sender, e) => RefreshAddresses();
            _view.TitleTipControl.SetText("The name shown in the instance list. A Windows service is registered under this name.");
            _view.IpAddressTipControl.SetText($"The address the instance listens on. {Defines.AnyHostDisplayName} listens on every adapter, " +
                                              $"{Defines.LocalHostDisplayName} only on this PC." + Environment.NewLine +
                                              "Other... enters an address that is not in the list.");
            _view.BasePortTipControl.SetText($"The base port is the instance's control port; the port after it (base port + {Defines.GdpOffset}) " +
                                             "is its GDP port. The web port serves its web page." + Environment.NewLine +
                                             "Ports that another instance uses are refused.");
            _view.RunAsAdminTipControl1.SetText("As a Windows service the instance can start with Windows, without a user logging in, " +
                                                "and is controlled by the Windows service manager." + Environment.NewLine +
                                                "Installing or removing the service requires administrative privileges.");
            _view.RunAsAdminTipControl2.SetText("Windows restarts the service when it fails (Windows service only)." + Environment.NewLine +
                                                "Changing the settings of a Windows service installs it again, which requires administrative privileges.");
            ElementHost.EnableModelessKeyboardInterop(_view);
            _view.ShowDialog();
        }

        /// <summary>
        /// True once OK closed the dialog.
        /// </summary>
        public bool IsConfirmed { get; private set; }

        public string Title
        {
            get => _title;
            set
            {
                _title = value;
                OnPropertyChanged();
                UpdateMessage();
            }
        }

        /// <summary>
        /// The address list as address and shown text: the machine's addresses, then the others.
        /// </summary>
        public List<KeyValuePair<string, string>> Addresses { get; private set; }

        public string IpAddress
        {
            get => _ipAddress;
            set
            {
                // A list that is replaced clears the selection for a moment; the address stays.
                if (value == null) return;
                _ipAddress = value;
                OnPropertyChanged();
                CheckAdapter();
            }
        }

        public string BasePort
        {
            get => _basePort;
            set
            {
                _basePort = value;
                OnPropertyChanged();
                UpdateMessage();
            }
        }

        public string WebPort
        {
            get => _webPort;
            set
            {
                _webPort = value;
                OnPropertyChanged();
                UpdateMessage();
            }
        }

        public bool IsWindowsService
        {
            get => _isWindowsService;
            set
            {
                _isWindowsService = value;
                OnPropertyChanged();
            }
        }

        public bool RestartOnError
        {
            get => _restartOnError;
            set
            {
                _restartOnError = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Why OK is disabled; null when the values can be stored.
        /// </summary>
        public string Message => _message;

        public bool CanClose => _message == null;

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
                                            execute: _ => _view.Close(),
                                            canExecute: _ => true));

        /// <summary>
        /// Gets the command that enters an address not in the list.
        /// </summary>
        public ICommand NewIpCommand => _newIpCommand ?? (_newIpCommand = new RelayCommand(
                                            execute: _ => OnNewIp(),
                                            canExecute: _ => true));

        /// <summary>
        /// Writes the dialog's values into the instance. Returns true when any of them changed.
        /// </summary>
        public bool ApplyTo(ServiceInstance service)
        {
            var mode = IsWindowsService ? ServiceMode.WindowsService : ServiceMode.Process;
            var controlPort = int.Parse(BasePort);
            var webPort = int.Parse(WebPort);
            var changed = service.AppConfig.Title != Title.Trim() || service.AppConfig.IpAddress != IpAddress ||
                          service.AppConfig.ControlPort != controlPort || service.AppConfig.WebPort != webPort ||
                          service.Instance.Mode != mode || service.Instance.RestartOnError != RestartOnError;
            service.AppConfig.Title = Title.Trim();
            service.AppConfig.IpAddress = IpAddress;
            service.AppConfig.ControlPort = controlPort;
            service.AppConfig.WebPort = webPort;
            service.Instance.Mode = mode;
            service.Instance.RestartOnError = RestartOnError;
            return changed;
        }

        private void OnClose()
        {
            if (!CanClose) return;
            IsConfirmed = true;
            _view.Close();
        }

        /// <summary>
        /// The listed addresses are reserved in the address dialog; a new one joins the list and
        /// is selected.
        /// </summary>
        private void OnNewIp()
        {
            var newIp = new NewIpViewModel(IpAddress, Addresses.Select(address => address.Key).ToList());
            // Closed without OK, the dialog may hold a partial address.
            if (newIp.IpAddress == null || !newIp.CanClose) return;
            _otherAddresses.Add(newIp.IpAddress);
            _ipAddress = newIp.IpAddress;
            RefreshAddresses();
        }

        /// <summary>
        /// Reads the machine's addresses again. The selected address stays listed, after them,
        /// when its adapter no longer reports it.
        /// </summary>
        private void RefreshAddresses()
        {
            _networkAddresses = NetworkCommunication.GetNetworkAddresses();
            if (_networkAddresses.All(address => address.Key != _ipAddress) && !_otherAddresses.Contains(_ipAddress))
            {
                _otherAddresses.Add(_ipAddress);
            }
            Addresses = _networkAddresses.Select(address => new KeyValuePair<string, string>(address.Key, DisplayName(address.Key, address.Value)))
                .Concat(_otherAddresses.Where(other => _networkAddresses.All(address => address.Key != other))
                    .Select(other => new KeyValuePair<string, string>(other, DisplayName(other, ""))))
                .ToList();
            OnPropertyChanged("Addresses");
            OnPropertyChanged("IpAddress");
            CheckAdapter();
        }

        private static string DisplayName(string address, string adapter)
        {
            if (address == Defines.AnyHostAddress) return Defines.AnyHostDisplayName;
            if (address == Defines.LocalHostAddress) return Defines.LocalHostDisplayName;
            return string.IsNullOrEmpty(adapter) ? address : $"{address} ({adapter})";
        }

        /// <summary>
        /// Checked when the address or the list changes, not on every keystroke: the check logs
        /// an adapter that is down.
        /// </summary>
        private void CheckAdapter()
        {
            var adapter = _networkAddresses.FirstOrDefault(address => address.Key == _ipAddress).Value;
            _adapterMessage = NetworkCommunication.IsAdapterAvailable(adapter) ? null : $"The network adapter {adapter} of {_ipAddress} is not available.";
            UpdateMessage();
        }

        private void UpdateMessage()
        {
            _message = CheckValues();
            OnPropertyChanged("Message");
            OnPropertyChanged("CanClose");
        }

        private string CheckValues()
        {
            if (string.IsNullOrWhiteSpace(Title))
                return "Enter a title.";
            if (!int.TryParse(BasePort, out var controlPort) || controlPort < 1 || controlPort + Defines.GdpOffset > IPEndPoint.MaxPort)
                return $"The base port is a number from 1 to {IPEndPoint.MaxPort - Defines.GdpOffset}.";
            if (!int.TryParse(WebPort, out var webPort) || webPort < 1 || webPort > IPEndPoint.MaxPort)
                return $"The web port is a number from 1 to {IPEndPoint.MaxPort}.";
            // The same rule as the manager's next control port: neither the port nor its GDP port
            // is another instance's control or GDP port.
            var gdpPort = controlPort + Defines.GdpOffset;
            if (_usedControlPorts.Contains(controlPort) || _usedGdpPorts.Contains(controlPort) ||
                _usedControlPorts.Contains(gdpPort) || _usedGdpPorts.Contains(gdpPort))
                return $"Another instance uses port {controlPort} or {gdpPort}.";
            if (_usedWebPorts.Contains(webPort))
                return $"Another instance uses web port {webPort}.";
            return _adapterMessage;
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
