using System;
using System.ComponentModel;
using System.Windows;

namespace GoPxLManager.View
{
    /// <summary>
    ///     Interaction logic for ManagerView.xaml
    /// </summary>
    public partial class ManagerView : Window
    {
        public delegate void ClosingHandler(object sender, EventArgs e);
        /// <summary>
        ///     This is the event that will be shared if the window is being closed.
        /// </summary>
        public event ClosingHandler ClosingEvent;

        public delegate void ToolsSubmenuOpenHandler(object sender, RoutedEventArgs e);
        /// <summary>
        ///     This is the event that will be shared when the Tools sub-menu is opened.
        /// </summary>
        public event ToolsSubmenuOpenHandler ToolsSubmenuOpenEvent;

        public ManagerView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The CancelEventArgs is passed on typed as EventArgs. A subscriber must cast it back and
        /// set Cancel to keep the window open; with no subscriber the window closes.
        /// </summary>
        private void OnClosing(object sender, CancelEventArgs e)
        {
            ClosingEvent?.Invoke(sender, e);
        }

        /// <summary>
        ///     This is the event that is called when the Tools sub-menu is opened.
        /// </summary>
        private void ToolsSubmenuOpened(object sender, RoutedEventArgs e)
        {
            // Runs each time the Tools menu opens, so subscribers can adjust its items before they
            // are seen.
            ToolsSubmenuOpenEvent?.Invoke(sender, e);
        }
    }
}
