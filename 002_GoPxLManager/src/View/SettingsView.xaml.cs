using GoPxLNETCommon.Model;
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace GoPxLManager.View
{
    /// <summary>
    ///     Interaction logic for SettingsView.xaml
    /// </summary>
    public partial class SettingsView : Window
    {
        public delegate void ClosingHandler(object sender, EventArgs e);
        /// <summary>
        ///     This is the event that will be shared if the window is being closed.
        /// </summary>
        public event ClosingHandler ClosingEvent;

        public SettingsView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Passes the CancelEventArgs through typed as EventArgs. A subscriber must cast it to
        /// cancel the close and keep the settings window open.
        /// </summary>
        private void SettingsOnClosing(object sender, CancelEventArgs e) { ClosingEvent?.Invoke(sender, e); }
    }
}
