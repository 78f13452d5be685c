using System;
using System.Windows;

namespace GoPxLManager.View
{
    /// <summary>
    ///     Interaction logic for ConfigurationView.xaml
    /// </summary>
    public partial class ConfigurationView : Window
    {
        public event OnDropDown DropDownEvent;

        /// <summary>
        ///     This is the constructor for the configuration window.
        /// </summary>
        public ConfigurationView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Forwards the ComboBox DropDownOpened event to subscribers. With none attached, opening
        /// the list does nothing extra.
        /// </summary>
        private void OnDropDownOpened(object sender, EventArgs e)
        {
            DropDownEvent?.Invoke(sender, e);
        }

    }
}
