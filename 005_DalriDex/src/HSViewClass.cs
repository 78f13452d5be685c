/*
 * Exposes a COM view object to managed code, and no member has a .NET body: each extern stub is
 * forwarded by the runtime to the COM class registered under this Guid. The object holds named
 * collections of images, scenes, points, lines and arcs. Each kind follows the same pattern: Add,
 * Remove and Rename calls, a lookup by name, and parameterized Name, Index and Exists properties.
 * Load, Save, Reset and Modify act on the view as a whole, while the Error and DatabaseChange
 * events arrive from the COM side through the declared event source interface.
 */
namespace DalriDex
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Because of ComImport, constructing this class makes the runtime create the COM object
    /// registered under this Guid and wrap it. ClassInterfaceType.None means no class interface is
    /// generated, so callers reach members through _DHSView, HSView or the event interface. The
    /// source interface string is a null-separated list of interface names ending in a double null,
    /// which lets the runtime tie the two events below to the object's connection point.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("DalriDex._DHSViewEvents\0\0"), Guid("9CDD580E-146B-11D3-A0D4-0050046EF497"), TypeLibType((short) 0x22)]
    public class HSViewClass : _DHSView, HSView, _DHSViewEvents_Event
    {
        /// <summary>
        /// This is the only member with a negative DispId; every other member uses a small positive
        /// id. Keep the value as declared so the call reaches the same entry in the server.
        /// </summary>
        [DispId(-552), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void AboutBox();
        /// <summary>
        /// Arc members occupy DispIds 0x30 to 0x36, and these ids must match what the server
        /// publishes. The HSArc result is marshalled as an interface pointer, so the caller
        /// receives a wrapper over the object the server returns for ArcName.
        /// </summary>
        [DispId(0x31), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern HSArc AddArc([MarshalAs(UnmanagedType.BStr)] string ArcName);
        /// <summary>
        /// ImageType is an optional VARIANT, so a caller may omit it and the server then gets a
        /// missing-argument value rather than a type. Image members use DispIds 0x11 to 0x16.
        /// </summary>
        [DispId(0x11), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern HSImage AddImage([MarshalAs(UnmanagedType.BStr)] string ImageName, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ImageType);
        /// <summary>
        /// Line members use DispIds 40 (0x28) to 0x2e, with this call at 0x29, one above the
        /// by-name lookup.
        /// </summary>
        [DispId(0x29), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern HSLine AddLine([MarshalAs(UnmanagedType.BStr)] string LineName);
        /// <summary>
        /// Point members use DispIds 0x20 to 0x26, laid out like the arc block: lookup, add,
        /// remove, rename, name, index, exists.
        /// </summary>
        [DispId(0x21), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern HSPoint AddPoint([MarshalAs(UnmanagedType.BStr)] string PointName);
        /// <summary>
        /// Scene members use DispIds 0x18 to 0x1e, with this call directly after get_Scene at 0x18.
        /// </summary>
        [DispId(0x19), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern HSScene AddScene([MarshalAs(UnmanagedType.BStr)] string SceneName);
        /// <summary>
        /// Handle travels as a 64-bit unsigned value. Dispatch marshals by declared type, so
        /// changing it to a narrower type would alter what the server receives.
        /// </summary>
        [TypeLibFunc((short) 0x40), DispId(11), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool Create(ulong Handle);
        /// <summary>
        /// The result is typed as IDispatch rather than as a specific interface, so callers can
        /// only use it late-bound. AddReference is passed to the server as a plain bool.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetDispatchPointer(bool AddReference);
        /// <summary>
        /// Pairs with Create as the other member that moves a raw value as ulong instead of a
        /// wrapped interface.
        /// </summary>
        [TypeLibFunc((short) 0x40), DispId(12), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern ulong GetObjectPointer();
        /// <summary>
        /// FileName is an optional VARIANT, so it can be omitted. The bool result is returned as
        /// the server reports it.
        /// </summary>
        [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool Load([In, MarshalAs(UnmanagedType.Struct), Optional] object FileName);
        /// <summary>
        /// Takes no arguments and returns nothing, so it gives the caller no outcome to check.
        /// </summary>
        [DispId(10), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void Modify();
        /// <summary>
        /// Remove and Rename calls for each kind declare no result except this bool, so callers
        /// must check it to learn the outcome.
        /// </summary>
        [DispId(0x32), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool RemoveArc([MarshalAs(UnmanagedType.BStr)] string ArcName);
        /// <summary>
        /// The image is identified only by its BSTR name here; index-based access goes through the
        /// ImageName and ImageIndex properties.
        /// </summary>
        [DispId(0x12), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool RemoveImage([MarshalAs(UnmanagedType.BStr)] string ImageName);
        [DispId(0x2a), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool RemoveLine([MarshalAs(UnmanagedType.BStr)] string LineName);
        [DispId(0x22), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool RemovePoint([MarshalAs(UnmanagedType.BStr)] string PointName);
        [DispId(0x1a), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool RemoveScene([MarshalAs(UnmanagedType.BStr)] string SceneName);
        /// <summary>
        /// ArcName selects the existing arc and NewArcName is the replacement, both sent as BSTRs.
        /// </summary>
        [DispId(0x33), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool RenameArc([MarshalAs(UnmanagedType.BStr)] string ArcName, [MarshalAs(UnmanagedType.BStr)] string NewArcName);
        [DispId(0x13), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool RenameImage([MarshalAs(UnmanagedType.BStr)] string ImageName, [MarshalAs(UnmanagedType.BStr)] string NewImageName);
        [DispId(0x1b), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool RenameScene([MarshalAs(UnmanagedType.BStr)] string SceneName, [MarshalAs(UnmanagedType.BStr)] string NewSceneName);
        /// <summary>
        /// Like Modify, this call returns nothing, so the caller gets no outcome to check.
        /// </summary>
        [DispId(9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void Reset();
        [DispId(0x2b), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool RenameLine([MarshalAs(UnmanagedType.BStr)] string LineName, [MarshalAs(UnmanagedType.BStr)] string NewLineName);
        [DispId(0x23), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool RenamePoint([MarshalAs(UnmanagedType.BStr)] string PointName, [MarshalAs(UnmanagedType.BStr)] string NewPointName);
        /// <summary>
        /// Mirrors Load: FileName is an optional VARIANT and the bool comes back from the server.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool Save([In, MarshalAs(UnmanagedType.Struct), Optional] object FileName);
        /// <summary>
        /// SpecialName marks the get_ and set_ members as property accessors. This getter takes the
        /// scene name as its index and returns an HSScene wrapper.
        /// </summary>
        [SpecialName, DispId(0x18), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern HSScene get_Scene([MarshalAs(UnmanagedType.BStr)] string SceneName);
        [SpecialName, DispId(0x20), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern HSPoint get_Point([MarshalAs(UnmanagedType.BStr)] string PointName);
        [SpecialName, DispId(40), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern HSLine get_Line([MarshalAs(UnmanagedType.BStr)] string LineName);
        [SpecialName, DispId(0x30), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern HSArc get_Arc([MarshalAs(UnmanagedType.BStr)] string ArcName);
        /// <summary>
        /// get_ImageName and set_ImageName share DispId 20 and form one parameterized property
        /// indexed by an int.
        /// </summary>
        [SpecialName, DispId(20), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ImageName(int Index);
        /// <summary>
        /// The trailing p1 is the assigned value, so set_ImageName(2, "x") sends 2 as the index and
        /// "x" as the new value.
        /// </summary>
        [SpecialName, DispId(20), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void set_ImageName(int Index, [MarshalAs(UnmanagedType.BStr)] string p1);
        /// <summary>
        /// This is the name-to-number side of the image properties: a BSTR name goes in and an int
        /// comes back.
        /// </summary>
        [SpecialName, DispId(0x15), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int get_ImageIndex([MarshalAs(UnmanagedType.BStr)] string ImageName);
        /// <summary>
        /// Shares DispId 0x15 with the getter; p1 is the int value being put.
        /// </summary>
        [SpecialName, DispId(0x15), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void set_ImageIndex([MarshalAs(UnmanagedType.BStr)] string ImageName, int p1);
        /// <summary>
        /// Exists is a property rather than a method, so it has a setter sharing DispId 0x16 whose
        /// bool p1 is the value put.
        /// </summary>
        [SpecialName, DispId(0x16), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool get_ImageExists([MarshalAs(UnmanagedType.BStr)] string ImageName);
        [SpecialName, DispId(0x16), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void set_ImageExists([MarshalAs(UnmanagedType.BStr)] string ImageName, bool p1);
        /// <summary>
        /// The scene name, index and exists properties repeat the image pattern at DispIds 0x1c,
        /// 0x1d and 30.
        /// </summary>
        [SpecialName, DispId(0x1c), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_SceneName(int Index);
        [SpecialName, DispId(0x1c), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void set_SceneName(int Index, [MarshalAs(UnmanagedType.BStr)] string p1);
        [SpecialName, DispId(0x1d), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int get_SceneIndex([MarshalAs(UnmanagedType.BStr)] string SceneName);
        [SpecialName, DispId(0x1d), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void set_SceneIndex([MarshalAs(UnmanagedType.BStr)] string SceneName, int p1);
        [SpecialName, DispId(30), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool get_SceneExists([MarshalAs(UnmanagedType.BStr)] string SceneName);
        [SpecialName, DispId(30), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void set_SceneExists([MarshalAs(UnmanagedType.BStr)] string SceneName, bool p1);
        /// <summary>
        /// The point name, index and exists properties use DispIds 0x24, 0x25 and 0x26, in the same
        /// order as scenes and images.
        /// </summary>
        [SpecialName, DispId(0x24), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_PointName(int Index);
        [SpecialName, DispId(0x24), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void set_PointName(int Index, [MarshalAs(UnmanagedType.BStr)] string p1);
        [SpecialName, DispId(0x25), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int get_PointIndex([MarshalAs(UnmanagedType.BStr)] string PointName);
        [SpecialName, DispId(0x25), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void set_PointIndex([MarshalAs(UnmanagedType.BStr)] string PointName, int p1);
        [SpecialName, DispId(0x26), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool get_PointExists([MarshalAs(UnmanagedType.BStr)] string PointName);
        [SpecialName, DispId(0x26), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void set_PointExists([MarshalAs(UnmanagedType.BStr)] string PointName, bool p1);
        /// <summary>
        /// The line name property sits at 0x2c, matching the position of the name property in the
        /// other blocks.
        /// </summary>
        [SpecialName, DispId(0x2c), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_LineName(int Index);
        [SpecialName, DispId(0x2c), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void set_LineName(int Index, [MarshalAs(UnmanagedType.BStr)] string p1);
        /// <summary>
        /// For lines, Index is 0x2e and Exists is 0x2d, the reverse of the other kinds, where Index
        /// comes first. Keep the ids exactly as declared rather than aligning them with the
        /// pattern.
        /// </summary>
        [SpecialName, DispId(0x2e), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int get_LineIndex([MarshalAs(UnmanagedType.BStr)] string LineName);
        [SpecialName, DispId(0x2e), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void set_LineIndex([MarshalAs(UnmanagedType.BStr)] string LineName, int p1);
        [SpecialName, DispId(0x2d), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool get_LineExists([MarshalAs(UnmanagedType.BStr)] string LineName);
        [SpecialName, DispId(0x2d), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void set_LineExists([MarshalAs(UnmanagedType.BStr)] string LineName, bool p1);
        /// <summary>
        /// The arc name, index and exists properties use DispIds 0x34, 0x35 and 0x36.
        /// </summary>
        [SpecialName, DispId(0x34), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ArcName(int Index);
        [SpecialName, DispId(0x34), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void set_ArcName(int Index, [MarshalAs(UnmanagedType.BStr)] string p1);
        [SpecialName, DispId(0x35), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int get_ArcIndex([MarshalAs(UnmanagedType.BStr)] string ArcName);
        [SpecialName, DispId(0x35), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void set_ArcIndex([MarshalAs(UnmanagedType.BStr)] string ArcName, int p1);
        [SpecialName, DispId(0x36), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool get_ArcExists([MarshalAs(UnmanagedType.BStr)] string ArcName);
        [SpecialName, DispId(0x36), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void set_ArcExists([MarshalAs(UnmanagedType.BStr)] string ArcName, bool p1);
        /// <summary>
        /// The event's add and remove accessors are runtime-implemented, so attaching a handler
        /// subscribes through the connection point named in ComSourceInterfaces.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _DHSViewEvents_ErrorEventHandler Error;
        /// <summary>
        /// Wired the same way as Error; its handler signature comes from
        /// _DHSViewEvents_DatabaseChangeEventHandler.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _DHSViewEvents_DatabaseChangeEventHandler DatabaseChange;
    }
}
