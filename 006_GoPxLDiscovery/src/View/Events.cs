using System;
using System.Windows;
using System.Windows.Input;

namespace GoPxLDiscovery.View
{
    /// <summary>
    /// For <see cref="MainWindow"/>, <see cref="Settings"/>
    /// </summary>
    public delegate void OnColumnHeaderClick(object sender, RoutedEventArgs e);

    /// <summary>
    /// For <see cref="MainWindow"/>
    /// </summary>
    public delegate void OnInstancesDoubleClick(object sender, MouseButtonEventArgs e);

    /// <summary>
    /// For <see cref="MainWindow"/>, <see cref="Settings"/>
    /// </summary>
    public delegate void OnIpModified(object sender, EventArgs e);
}
