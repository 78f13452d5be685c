/*
 * Declares the handler signature for a column-header click, carrying routed event data.
 */
using System.Windows;

namespace GoPxLDiscovery.View
{
    public delegate void OnColumnHeaderClick(object sender, RoutedEventArgs e);
}
