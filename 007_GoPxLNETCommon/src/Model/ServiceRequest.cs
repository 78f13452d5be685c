namespace GoPxLNETCommon.Model
{
    /// <summary>
    /// What is asked of an instance over its pipe. None and Nothing: no request pending (None:
    /// none made yet); GetStatus and GetVersion are sent to the instance by name; UpdateThread:
    /// an update is running, so no other request is made.
    /// </summary>
    public enum ServiceRequest
    {
        None = 0,
        Nothing,
        GetStatus,
        GetVersion,
        UpdateThread
    }
}
