/*
 * Window that forwards its closing event to ClosingEvent subscribers, passing the sender and
 * cancelable arguments on as plain EventArgs.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
namespace GoPxLEmulator.View
{
    public partial class EmulatorView : Window
    {
        public delegate void ClosingHandler(object sender, EventArgs e);
        public event ClosingHandler ClosingEvent;

        public EmulatorView()
        {
            InitializeComponent();
        }

        private void EmulatorOnClosing(object sender, CancelEventArgs e)
        {
            ClosingEvent?.Invoke(sender, e);
        }
    }
}
