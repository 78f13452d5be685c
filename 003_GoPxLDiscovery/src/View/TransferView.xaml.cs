/*
 * Window code-behind that re-raises its Closing notification as ClosingEvent. The CancelEventArgs
 * object is passed through typed as EventArgs, so handlers receive the same object the window
 * raised.
 */
using System;
using System.ComponentModel;
using System.Windows;

namespace GoPxLDiscovery.View
{
    /// <summary>
    /// Interaction logic for TransferView.xaml
    /// </summary>
    public partial class TransferView : Window
    {
        public delegate void ClosingHandler(object sender, EventArgs e);
        public event ClosingHandler ClosingEvent;

        public TransferView()
        {
            InitializeComponent();
        }

        private void TransferViewOnClosing(object sender, CancelEventArgs e)
        {
            ClosingEvent?.Invoke(sender, e);
        }
    }
}
