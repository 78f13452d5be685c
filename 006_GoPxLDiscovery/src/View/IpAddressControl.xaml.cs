/*
 * Hosts a user control that creates its view model with a reference to itself and raises
 * IpModifiedEvent to subscribers when Modified is called.
 */
using Gopher.POCO;
using GoPxLDiscovery.ViewModel;
using System.Windows.Controls;

namespace GoPxLDiscovery.View
{
    /// <summary>
    /// IpAddressControl.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class IpAddressControl : UserControl
    {
        public IpAddressViewModel ViewModel;

        public event OnIpModified IpModifiedEvent;

        public IpAddressControl()
        {
            InitializeComponent();
            ViewModel = new IpAddressViewModel(this);
        }

        public void Modified()
        {
            // Does nothing when no handler is subscribed; handlers get this control as sender and
            // a null second argument.
            IpModifiedEvent?.Invoke(this, null);
        }
    }
}
