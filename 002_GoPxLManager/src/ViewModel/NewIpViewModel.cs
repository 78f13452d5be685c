/*
 * Shows a modal dialog for editing one IP address and holds the typed text in IpAddress. The
 * constructor does not return until the dialog closes, so the caller reads IpAddress afterwards:
 * Close leaves the edited text and Cancel leaves null. CanClose is raised again on each edit. It
 * accepts only an address that has changed, is a dotted quad, is not reserved, is not loopback and
 * does not have 255 as its first byte.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;

using System.Windows.Forms.Integration;
using System.Windows.Input;

using GoPxLManager.View;
using GoPxLNETCommon.ViewModel;

namespace GoPxLManager.ViewModel
{
    class NewIpViewModel : INotifyPropertyChanged
    {
        private readonly NewIpView _view;
        private ICommand _closeCommand;
        private ICommand _cancelCommand;
        private string _ipAddress;
        private readonly string _originalAddress;
        private readonly List<string> _reservedAddresses;


        public NewIpViewModel(string ipAddress, List<string> reservedAddresses)
        {
            _ipAddress = ipAddress;
            _originalAddress = ipAddress;
            _reservedAddresses = reservedAddresses;
            _view = new NewIpView
            {
                DataContext = this,
                WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen,
                Icon = TrayHandler.AppIcon
            };
            ElementHost.EnableModelessKeyboardInterop(_view);
            // Blocks here until OnClose or OnCancel closes the view.
            _view.ShowDialog();
        }

        public string IpAddress
        {
            get => _ipAddress;
            set
            {
                _ipAddress = value;
                OnPropertyChanged();
                OnPropertyChanged("CanClose");
            }
        }

        public bool CanClose
        {
            get
            {
                try
                {
                    if (IpAddress != _originalAddress)
                    {
                        // Counting dots first rejects short forms such as "10.1", which
                        // IPAddress.Parse would still accept as an address.
                        if (IpAddress.Count(x => x == '.') == 3 && !_reservedAddresses.Contains(IpAddress))
                        {
                            var address = IPAddress.Parse(IpAddress);
                            if (IPAddress.IsLoopback(address) || address.GetAddressBytes()[0] == byte.MaxValue)
                                return false;
                            return true;
                        }
                    }
                }
                catch (Exception){}
                return false;
            }
        }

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

        private void OnClose()
        {
            _view.Close();
        }

        private void OnCancel()
        {
            // Cleared through the field, so no change notification fires; the caller treats null
            // as the cancel signal.
            _ipAddress = null;
            _view.Close();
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
