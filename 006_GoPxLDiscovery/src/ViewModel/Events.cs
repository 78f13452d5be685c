namespace GoPxLDiscovery.ViewModel
{
    /// <summary>
    /// For <see cref="MainWindow"/>
    /// </summary>
    public delegate void OnIpModified();
}
