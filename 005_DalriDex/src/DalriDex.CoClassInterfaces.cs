/*
 * Declares ten COM-imported interfaces, each joining an _D dispinterface with the matching _Event
 * interface, so one reference to a component can both call it and subscribe to its events. The
 * CoClass attribute names the *Class type that `new` creates.
 */
namespace DalriDex
{
    using System.Runtime.InteropServices;


    // Coclass interfaces: each takes the Guid of the dispinterface it extends, and its CoClass
    // attribute lets callers write `new HSArc()` to create the component's class.

    [ComImport, Guid("476C6AF4-D8B1-44A6-920C-1F3BA758B82C"), CoClass(typeof(HSArcClass))]
    public interface HSArc : _DHSArc, _DHSArcEvents_Event { }

    /// <summary>
    /// Its event interface declares only Error, not DatabaseChange.
    /// </summary>
    [ComImport, Guid("71D20047-251B-11D4-A247-00105A1CF0EF"), CoClass(typeof(HSCalibrationClass))]
    public interface HSCalibration : _DHSCalibration, _DHSCalibrationEvents_Event { }

    /// <summary>
    /// As with HSCalibration, Error is the only event that can be subscribed here.
    /// </summary>
    [ComImport, Guid("71D20047-251B-11D4-A847-00105A1CF0EF"), CoClass(typeof(HSCalibrationColorClass))]
    public interface HSCalibrationColor : _DHSCalibrationColor, _DHSCalibrationColorEvents_Event { }

    [ComImport, Guid("9CDD5813-146B-11D3-A0D4-0050046EF497"), CoClass(typeof(HSDatabaseClass))]
    public interface HSDatabase : _DHSDatabase, _DHSDatabaseEvents_Event { }

    /// <summary>
    /// Its event interface declares no events, so there is nothing to subscribe to through it.
    /// </summary>
    [ComImport, Guid("00A721F5-C85F-11D3-A1E9-00105A1CF0EF"), CoClass(typeof(HSErrorObjectClass))]
    public interface HSErrorObject : _DHSErrorObject, _DHSErrorObjectEvents_Event { }

    [ComImport, Guid("9CDD5807-146B-11D3-A0D4-0050046EF497"), CoClass(typeof(HSImageClass))]
    public interface HSImage : _DHSImage, _DHSImageEvents_Event { }

    [ComImport, Guid("0E33647C-2E02-4E8B-9832-150EAC83A28A"), CoClass(typeof(HSLineClass))]
    public interface HSLine : _DHSLine, _DHSLineEvents_Event { }

    [ComImport, Guid("33F93615-2364-4527-A4DE-CCFADE09969D"), CoClass(typeof(HSPointClass))]
    public interface HSPoint : _DHSPoint, _DHSPointEvents_Event { }

    [ComImport, Guid("9CDD580B-146B-11D3-A0D4-0050046EF497"), CoClass(typeof(HSSceneClass))]
    public interface HSScene : _DHSScene, _DHSSceneEvents_Event { }

    /// <summary>
    /// Adding an Error or DatabaseChange handler on any of these types goes through the provider
    /// named in the ComEventInterface attribute of its _Event interface.
    /// </summary>
    [ComImport, Guid("9CDD580F-146B-11D3-A0D4-0050046EF497"), CoClass(typeof(HSViewClass))]
    public interface HSView : _DHSView, _DHSViewEvents_Event { }
}
