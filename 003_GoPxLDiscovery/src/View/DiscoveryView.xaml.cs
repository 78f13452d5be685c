/*
 * Window code-behind that forwards two UI events, an IP address edit and a column header click, to
 * outside subscribers. It passes along the original sender and arguments unchanged and does
 * nothing if no handler is attached.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using GoPxLDiscovery.ViewModel;

namespace GoPxLDiscovery.View
{
    public partial class DiscoveryView : Window
    {
        public event OnIpModified IpModifiedEvent;
        public event OnColumnHeaderClick ColumnHeaderClickEvent;

        public DiscoveryView()
        {
            InitializeComponent();
        }

        private void OnIpAddressModifiedEvent(object sender, EventArgs e)
        {
            IpModifiedEvent?.Invoke(sender, e);
        }

        private void GridViewColumnHeaderOnClick(object sender, RoutedEventArgs e)
        {
            ColumnHeaderClickEvent?.Invoke(sender, e);
        }
    }
}
