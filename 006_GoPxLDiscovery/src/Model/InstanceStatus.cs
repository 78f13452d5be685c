namespace GoPxLDiscovery.Model
{
    /// <summary>
    /// Status of instance read via discovery request
    /// </summary>
    internal enum InstanceStatus
    {
        /// <summary>
        /// no error
        /// </summary>
        OK = 1,
        /// <summary>
        /// status of instance is not set to "InstanceStatus.OK"
        /// </summary>
        Error = 0,
        /// <summary>
        /// instance could not be loaded (incomplete json answer, missing data)
        /// </summary>
        Incomplete = -992
    }
}
