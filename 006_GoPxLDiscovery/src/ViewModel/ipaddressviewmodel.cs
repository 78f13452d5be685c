/*
 * Holds the four octets of an IPv4 address edited in an IpAddressControl, and sets itself as that
 * view's DataContext. Each octet is kept as a nullable int in the range 0 to 255, so a cleared box
 * reads back as an empty string. GetIpAddress joins the octets with dots only when all four are
 * filled. Setters report edits to the view through Modified, but only once the first SetIpAddress
 * call has turned notification on, so construction and the first load do not count as edits.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using GoPxLDiscovery.View;

namespace GoPxLDiscovery.ViewModel
{
    public class IpAddressViewModel : INotifyPropertyChanged
    {
        private readonly IpAddressControl _view;
        private int? _ip1;
        private int? _ip2;
        private int? _ip3;
        private int? _ip4;
        /// <summary>
        /// Stays false until SetIpAddress finishes, so the Reset in the constructor and the values
        /// loaded by the first SetIpAddress do not call _view.Modified.
        /// </summary>
        private bool _canNotify;

        public IpAddressViewModel(IpAddressControl view)
        {
            _view = view;
            _view.DataContext = this;
            // Goes through the setters, so every octet starts at 0 rather than null; _canNotify is
            // still false at this point.
            Reset();
        }

        public string GetIpAddress()
        {
            // A cleared octet holds null, and a null int? formats as an empty string, so a partly
            // entered address returns null rather than text such as "10..0.1".
            if(string.IsNullOrEmpty(this.Ip1) || string.IsNullOrEmpty(this.Ip2) || string.IsNullOrEmpty(this.Ip3) || string.IsNullOrEmpty(this.Ip4))
            {
                return null;
            }

            return this.Ip1 + "." + this.Ip2 + "." + this.Ip3 + "." + this.Ip4;
        }

        public void SetIpAddress(string address)
        {
            // Only exactly four parts are accepted, so "10.0.0" resets every octet to 0; a part
            // such as "300" goes through Validate and keeps the octet's previous value.
            var ipBytes = address.Split('.');
            if(ipBytes.Length == 4)
            {
                this.Ip1 = ipBytes[0];
                this.Ip2 = ipBytes[1];
                this.Ip3 = ipBytes[2];
                this.Ip4 = ipBytes[3];
            }
            else
            {
                Reset();
            }

            // The setters never raise PropertyChanged, so these calls are what refresh the bound
            // boxes, including any octet whose new text was rejected.
            OnPropertyChanged("Ip1");
            OnPropertyChanged("Ip2");
            OnPropertyChanged("Ip3");
            OnPropertyChanged("Ip4");
            this._canNotify = true;
        }

        public void Reset()
        {
            this.Ip1 = this.Ip2 = this.Ip3 = this.Ip4 = "0";
        }

        public string Ip1
        {
            get => this._ip1.ToString();
            set
            {
                this._ip1 = Validate(value, this._ip1);

                if(_canNotify)
                {
                    _view.Modified();
                }
            }
        }
        public string Ip2
        {
            get => this._ip2.ToString();
            set
            {
                this._ip2 = Validate(value, this._ip2);

                if (_canNotify)
                {
                    _view.Modified();
                }
            }
        }
        public string Ip3
        {
            get => this._ip3.ToString();
            set
            {
                this._ip3 = Validate(value, this._ip3);

                if (_canNotify)
                {
                    _view.Modified();
                }
            }
        }
        public string Ip4
        {
            get => this._ip4.ToString();
            set
            {
                this._ip4 = Validate(value, this._ip4);

                if (_canNotify)
                {
                    _view.Modified();
                }
            }
        }

        /// <summary>
        /// Example: "" returns null; "abc" leaves number at -1 and "256" is above 255, so both
        /// return oldValue; "42" returns 42.
        /// </summary>
        private static int? Validate(string value, int? oldValue)
        {
            if(string.IsNullOrEmpty(value))
            {
                return null;
            }

            int number = -1;

            try
            {
                number = int.Parse(value);
            }
            catch (Exception)
            {
                // Ignore.
            }
            
            if(number <0 || number > 255)
            {
                return oldValue;
            }

            return number;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
