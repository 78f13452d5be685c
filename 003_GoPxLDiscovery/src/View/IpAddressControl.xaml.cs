/*
 * User control that creates its own IpAddressViewModel bound to itself. Calling Modified raises
 * IpModifiedEvent with the control as sender and null arguments.
 */
using System.Windows;
using System.Windows.Controls;
using GoPxLDiscovery.ViewModel;

namespace GoPxLDiscovery.View
{
    public partial class IpAddressControl : UserControl
    {
        public event OnIpModified IpModifiedEvent;
        public IpAddressViewModel ViewModel;

        public IpAddressControl()
        {
            InitializeComponent();
            ViewModel = new IpAddressViewModel(this);
        }

        public void Modified()
        {
            IpModifiedEvent?.Invoke(this, null);
        }
    }
}
