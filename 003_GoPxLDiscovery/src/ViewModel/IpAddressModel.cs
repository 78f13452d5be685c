/*
 * Holds an IPv4 address as four nullable octets that a bound IpAddressControl edits through string
 * properties. Each write goes through Validate, which keeps the previous octet when the text is
 * out of range or not a number. SetIpAddress and GetIpAddress convert between this state and
 * dotted text. The octet setters call the view's Modified only after the first SetIpAddress has
 * finished, so writes made during construction and that first load are not reported.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using GoPxLDiscovery.View;

namespace GoPxLDiscovery.ViewModel
{
    /// <summary>
    /// Parameterless, so it is a different delegate type from the OnIpModified in the View
    /// namespace.
    /// </summary>
    public delegate void OnIpModified();

    public class IpAddressViewModel : INotifyPropertyChanged
    {
        private readonly IpAddressControl _view;

        private int? _ip1;
        private int? _ip2;
        private int? _ip3;
        private int? _ip4;

        /// <summary>
        /// False until the first SetIpAddress finishes; while false, the octet setters do not call
        /// _view.Modified.
        /// </summary>
        private bool _canNotify;

        public IpAddressViewModel(IpAddressControl view)
        {
            _view = view;
            _view.DataContext = this;

            // Runs while _canNotify is still false, so the view is not told of these initial
            // zeros.
            Reset();
        }

        public string GetIpAddress()
        {
            // An octet cleared to null reads back as an empty string, so any blank octet makes the
            // whole address null.
            if (string.IsNullOrEmpty(Ip1) || string.IsNullOrEmpty(Ip2) || string.IsNullOrEmpty(Ip3) || string.IsNullOrEmpty(Ip4))
            {
                return null;
            }

            return Ip1 + "." + Ip2 + "." + Ip3 + "." + Ip4;
        }

        public void SetIpAddress(string address)
        {
            // A null address would throw here; "10.0.0" gives three parts and falls to Reset,
            // giving 0.0.0.0.
            var adds = address.Split(new [] { "."}, StringSplitOptions.None);
            if (adds.Length == 4)
            {
                Ip1 = adds[0];
                Ip2 = adds[1];
                Ip3 = adds[2];
                Ip4 = adds[3];
            }
            else
            {
                Reset();
            }

            // The setters raise no PropertyChanged themselves, so these four calls are what
            // refresh the bindings.
            OnPropertyChanged("Ip1");
            OnPropertyChanged("Ip2");
            OnPropertyChanged("Ip3");
            OnPropertyChanged("Ip4");

            _canNotify = true;
        }

        public void Reset()
        {
            Ip1 = Ip2 = Ip3 = Ip4 = "0";
        }

        public string Ip1
        {
            get => $"{_ip1}";
            set
            {
                _ip1 = Validate(value, _ip1);
                if (_canNotify)
                {
                    _view.Modified();
                }
            }
        }

        public string Ip2
        {
            get => $"{_ip2}";
            set
            {
                _ip2 = Validate(value, _ip2);
                if (_canNotify)
                {
                    _view.Modified();
                }
            }
        }

        public string Ip3
        {
            get => $"{_ip3}";
            set
            {
                _ip3 = Validate(value, _ip3);
                if (_canNotify)
                {
                    _view.Modified();
                }
            }
        }

        public string Ip4
        {
            get => $"{_ip4}";
            set
            {
                _ip4 = Validate(value, _ip4);
                if (_canNotify)
                {
                    _view.Modified();
                }
            }
        }

        private static int? Validate(string value, int? oldValue)
        {
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }

            var val = -1;

            try
            {
                val = int.Parse(value);
            }
            catch (Exception)
            {
                // ignored
            }

            // A failed parse leaves val at -1, so "abc" and "300" both keep oldValue, while "012"
            // parses to 12.
            if (val < 0 || val > 255)
            {
                return oldValue;
            }

            return val;
        }
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
