using System;
using System.Windows;

namespace GoPxLManager.View
{
    /// <summary>
    ///     Interaction logic for AboutView.xaml
    /// </summary>
    public partial class AboutView : Window
    {
        public delegate void ClosedHandler(object sender, EventArgs e);
        /// <summary>
        ///     This is the event that will be shared if the window is closed.
        /// </summary>
        public event ClosedHandler ClosedEvent;

        /// <summary>
        ///     This is the constructor for the about window.
        /// </summary>
        public AboutView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Forwards the Window Closed event to owners. A closed WPF window cannot be shown again,
        /// so owners must create a new AboutView afterwards.
        /// </summary>
        private void AboutViewClosed(object sender, EventArgs e)
        {
            ClosedEvent?.Invoke(sender, e);
        }
    }
}
