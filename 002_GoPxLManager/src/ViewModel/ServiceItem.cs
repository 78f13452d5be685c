using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Windows.Media;

using GoPxLManager.Model;

namespace GoPxLManager.ViewModel
{
    /// <summary>
    /// List entry wrapping one ServiceInstance. Title and Status are read straight from it.
    /// </summary>
    public class ServiceItem : INotifyPropertyChanged
    {
        private readonly Color BackgroundColor = Colors.Transparent;
        private readonly Color SelectedColor = Colors.DarkGray;
        public ServiceInstance Service;

        private readonly IManagerViewModel _host;

        private bool _selected;


        /// <summary>
        /// Selected is assigned through its setter, so the host is notified during construction,
        /// before the caller holds the item.
        /// </summary>
        public ServiceItem(IManagerViewModel host, ServiceInstance service, bool selected)
        {
            _host = host;
            Service = service;
            Selected = selected;
        }

        public void UpdateControls()
        {
            OnPropertyChanged("ItemColor");
        }

        public bool Selected
        {
            get => _selected;
            set
            {
                // No change event is raised here. ItemColor updates only when UpdateControls is
                // called.
                _selected = value;
                _host.OnServicesSelectionChanged();
            }
        }

        public Color ItemColor => !Selected ? BackgroundColor : SelectedColor;

        public string Title => Service.AppConfig.Title;

        public string Status => Service.StatusDescription;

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
