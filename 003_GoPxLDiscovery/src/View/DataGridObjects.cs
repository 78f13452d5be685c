/*
 * Declares a handler type that takes a sender and WPF mouse-button event arguments.
 */
using System.Windows.Input;


namespace GoPxLDiscovery.View
{
    public delegate void OnInstancesDoubleClick(object sender, MouseButtonEventArgs e);
}
