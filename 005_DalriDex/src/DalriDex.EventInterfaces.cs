/*
 * Declares the event side of the components: the error object's empty source interface and ten
 * hidden _Event interfaces, one per component. ComEventInterface ties each _Event interface to a
 * source interface and a provider type. Seven of them declare both Error and DatabaseChange, the
 * two calibration ones declare only Error, and the error object's declares none. A handler added
 * through one of these events reaches the provider's explicit event, which forwards it to the
 * provider's add_ method.
 */
namespace DalriDex
{
    using System.Runtime.InteropServices;


    /// <summary>
    /// Source interface of the error object. It declares no events, so its sink helper has no
    /// methods and its provider no add/remove pair; the Guid is the one its provider's Init asks for.
    /// </summary>
    [ComImport]
    [Guid("00A721F6-C85F-11D3-A1E9-00105A1CF0EF")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _DHSErrorObjectEvents
    {
    }

    // Event interfaces: the runtime creates the provider named in ComEventInterface for a
    // component when a handler is first added through one of these interfaces.

    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComEventInterface(typeof(_DHSArcEvents), typeof(_DHSArcEvents_EventProvider))]
    public interface _DHSArcEvents_Event
    {
        /// <summary>
        /// Each provider implements this event explicitly, forwarding add to add_Error and remove
        /// to remove_Error.
        /// </summary>
        event _DHSArcEvents_ErrorEventHandler Error;
        /// <summary>
        /// Every interface that declares this event uses the same name, but its handler type
        /// belongs to the component.
        /// </summary>
        event _DHSArcEvents_DatabaseChangeEventHandler DatabaseChange;
    }

    /// <summary>
    /// ComVisible(false) keeps this interface out of COM's view, and FHidden flags it as hidden in
    /// the type library.
    /// </summary>
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComEventInterface(typeof(_DHSCalibrationEvents), typeof(_DHSCalibrationEvents_EventProvider))]
    public interface _DHSCalibrationEvents_Event
    {
        /// <summary>
        /// Calibration has no DatabaseChange event, so its provider routes only the Error pair.
        /// </summary>
        event _DHSCalibrationEvents_ErrorEventHandler Error;
    }

    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComEventInterface(typeof(_DHSCalibrationColorEvents), typeof(_DHSCalibrationColorEvents_EventProvider))]
    public interface _DHSCalibrationColorEvents_Event
    {
        event _DHSCalibrationColorEvents_ErrorEventHandler Error;
    }

    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComEventInterface(typeof(_DHSDatabaseEvents), typeof(_DHSDatabaseEvents_EventProvider))]
    public interface _DHSDatabaseEvents_Event
    {
        event _DHSDatabaseEvents_ErrorEventHandler Error;
        event _DHSDatabaseEvents_DatabaseChangeEventHandler DatabaseChange;
    }

    /// <summary>
    /// With no events, this interface gives handlers nothing to attach to, and its provider adds
    /// only Finalize.
    /// </summary>
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComEventInterface(typeof(_DHSErrorObjectEvents), typeof(_DHSErrorObjectEvents_EventProvider))]
    public interface _DHSErrorObjectEvents_Event
    {
    }

    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComEventInterface(typeof(_DHSImageEvents), typeof(_DHSImageEvents_EventProvider))]
    public interface _DHSImageEvents_Event
    {
        event _DHSImageEvents_ErrorEventHandler Error;
        event _DHSImageEvents_DatabaseChangeEventHandler DatabaseChange;
    }

    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComEventInterface(typeof(_DHSLineEvents), typeof(_DHSLineEvents_EventProvider))]
    public interface _DHSLineEvents_Event
    {
        event _DHSLineEvents_ErrorEventHandler Error;
        event _DHSLineEvents_DatabaseChangeEventHandler DatabaseChange;
    }

    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComEventInterface(typeof(_DHSPointEvents), typeof(_DHSPointEvents_EventProvider))]
    public interface _DHSPointEvents_Event
    {
        event _DHSPointEvents_ErrorEventHandler Error;
        event _DHSPointEvents_DatabaseChangeEventHandler DatabaseChange;
    }

    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComEventInterface(typeof(_DHSSceneEvents), typeof(_DHSSceneEvents_EventProvider))]
    public interface _DHSSceneEvents_Event
    {
        event _DHSSceneEvents_ErrorEventHandler Error;
        event _DHSSceneEvents_DatabaseChangeEventHandler DatabaseChange;
    }

    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComEventInterface(typeof(_DHSViewEvents), typeof(_DHSViewEvents_EventProvider))]
    public interface _DHSViewEvents_Event
    {
        /// <summary>
        /// As in the other interfaces, the handler type is specific to this component, so a handler
        /// typed for one component's Error cannot be attached to another component's.
        /// </summary>
        event _DHSViewEvents_ErrorEventHandler Error;
        event _DHSViewEvents_DatabaseChangeEventHandler DatabaseChange;
    }
}
