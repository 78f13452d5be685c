namespace GoPxLNETCommon.Model
{
    /// <summary>
    /// What is asked of an instance over its pipe. None: nothing asked yet; Nothing: asked to
    /// stay idle; UpdateThread: an update is running, so no other request is made.
    /// </summary>
    public enum ServiceRequest
    {
        None = 0,
        Nothing,
        GetVersion,
        UpdateThread
    }
}
