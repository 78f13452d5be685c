/*
 * Binds managed code to a creatable COM control that holds a database of named views, each
 * containing named images, scenes, points, lines and arcs. Every member is an extern declaration
 * with no managed body. The runtime forwards each call to the COM object and matches it to a
 * dispatch member by its DispId. Strings are marshaled as BSTRs, and optional object arguments are
 * marshaled as VARIANTs. Items are addressed by a view name plus an item name, and the
 * name-walking getters keep their position inside the COM object. Errors and changes come back
 * through the two events tied to _DHSDatabaseEvents.
 */
namespace DalriDex
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [Guid("9CDD5812-146B-11D3-A0D4-0050046EF497")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(_DHSDatabaseEvents))]
    public partial class HSDatabaseClass : _DHSDatabase, HSDatabase, _DHSDatabaseEvents_Event
    {
        
        // Methods exposed for the _DHSDatabase interface:
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern bool LoadConfiguration(ulong FileHandle, [MarshalAs(UnmanagedType.BStr)] string FileName);
        
        /// <summary>
        /// Counterpart of LoadConfiguration under the next DispId; it takes the same 64-bit handle
        /// and file-name pair, and its result comes back as a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern bool SaveConfiguration(ulong FileHandle, [MarshalAs(UnmanagedType.BStr)] string FileName);
        
        /// <summary>
        /// Returns the control's IDispatch, wrapped by the runtime as an object; the AddReference
        /// flag is passed straight to COM, so the COM side decides its effect on the reference
        /// count.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(14)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetDispatchPointer(bool AddReference);
        
        /// <summary>
        /// Takes no arguments and returns nothing, so its effect is seen only through other members
        /// or the DatabaseChange event.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(15)]
        public virtual extern void Modify();
        
        /// <summary>
        /// Like Modify, it has no arguments or result, so its effect is observable only through
        /// later calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(16)]
        public virtual extern void Reset();
        
        /// <summary>
        /// The view name given here becomes the key that every item method takes as its first
        /// argument; the view comes back as a runtime-wrapped HSView.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(17)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern HSView AddView([MarshalAs(UnmanagedType.BStr)] string ViewName);
        
        /// <summary>
        /// Failure comes back as a false result rather than an exception, so the caller has to
        /// check the bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(18)]
        public virtual extern bool RemoveView([MarshalAs(UnmanagedType.BStr)] string ViewName);
        
        /// <summary>
        /// Items are looked up by view name, so after a true result, callers must use NewViewName
        /// wherever they passed the old name.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(19)]
        public virtual extern bool RenameView([MarshalAs(UnmanagedType.BStr)] string CurrentViewName, [MarshalAs(UnmanagedType.BStr)] string NewViewName);
        
        /// <summary>
        /// ImageType is an optional VARIANT. If it is omitted in C#, Type.Missing is passed, which
        /// reaches COM as the missing-parameter marker.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(20)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern HSImage AddImage([MarshalAs(UnmanagedType.BStr)] string ViewName, [MarshalAs(UnmanagedType.BStr)] string ImageName, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ImageType);
        
        /// <summary>
        /// The image is identified by the view-and-name pair, the same key that get_Image uses.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(21)]
        public virtual extern bool RemoveImage([MarshalAs(UnmanagedType.BStr)] string ViewName, [MarshalAs(UnmanagedType.BStr)] string ImageName);
        
        /// <summary>
        /// The rename takes no target view, so the image stays in ViewName; after a true result,
        /// get_Image needs NewImageName.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(22)]
        public virtual extern bool RenameImage([MarshalAs(UnmanagedType.BStr)] string ViewName, [MarshalAs(UnmanagedType.BStr)] string CurrentImageName, [MarshalAs(UnmanagedType.BStr)] string NewImageName);
        
        /// <summary>
        /// Removes a scene by its view-and-scene-name pair and reports the outcome as a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(23)]
        public virtual extern bool RemoveScene([MarshalAs(UnmanagedType.BStr)] string ViewName, [MarshalAs(UnmanagedType.BStr)] string SceneName);
        
        /// <summary>
        /// Same pattern as RenameImage, applied to scenes within one view.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(24)]
        public virtual extern bool RenameScene([MarshalAs(UnmanagedType.BStr)] string ViewName, [MarshalAs(UnmanagedType.BStr)] string CurrentSceneName, [MarshalAs(UnmanagedType.BStr)] string NewSceneName);
        
        /// <summary>
        /// The source is passed as an interface pointer rather than by name, so it can be any
        /// HSImage obtained earlier. The copy is filed under ViewName and ImageName.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(25)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern HSImage CopyImage([MarshalAs(UnmanagedType.Interface)] HSImage SourceImage, [MarshalAs(UnmanagedType.BStr)] string ViewName, [MarshalAs(UnmanagedType.BStr)] string ImageName);
        
        /// <summary>
        /// Same pattern as CopyImage: the source scene is passed by interface, and the copy is
        /// placed under the given view and scene name.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(26)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern HSScene CopyScene([MarshalAs(UnmanagedType.Interface)] HSScene SourceScene, [MarshalAs(UnmanagedType.BStr)] string ViewName, [MarshalAs(UnmanagedType.BStr)] string SceneName);
        
        /// <summary>
        /// FileName is an optional VARIANT. When it is omitted, Type.Missing is sent, and the COM
        /// object decides which file is used.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(27)]
        public virtual extern bool Load([In, Optional, MarshalAs(UnmanagedType.Struct)] object FileName);
        
        /// <summary>
        /// Mirrors Load, with the same optional FileName handling.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(28)]
        public virtual extern bool Save([In, Optional, MarshalAs(UnmanagedType.Struct)] object FileName);
        
        /// <summary>
        /// Getter of the indexed Image property, keyed by view name and image name.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(44)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern HSImage get_Image([MarshalAs(UnmanagedType.BStr)] string ViewName, [MarshalAs(UnmanagedType.BStr)] string ImageName);
        
        /// <summary>
        /// Getter of the indexed Scene property, keyed the same way as get_Image.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(45)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern HSScene get_Scene([MarshalAs(UnmanagedType.BStr)] string ViewName, [MarshalAs(UnmanagedType.BStr)] string SceneName);
        
        /// <summary>
        /// The name-walk getters take no position argument, so the COM object keeps the current
        /// position between calls. As a result, call order matters.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(46)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_FirstImageName([MarshalAs(UnmanagedType.BStr)] string ViewName);
        
        /// <summary>
        /// Moves the walk to the other end of the view's image names; later Previous calls depend
        /// on this position.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(47)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_LastImageName([MarshalAs(UnmanagedType.BStr)] string ViewName);
        
        /// <summary>
        /// Its result depends on the position left by earlier walk calls, since ViewName is its
        /// only argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(48)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_NextImageName([MarshalAs(UnmanagedType.BStr)] string ViewName);
        
        /// <summary>
        /// Steps the image walk backward from the position held inside the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(49)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_PreviousImageName([MarshalAs(UnmanagedType.BStr)] string ViewName);
        
        /// <summary>
        /// Starts the scene walk, which keeps its own position inside the COM object, like the
        /// image walk.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(50)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_FirstSceneName([MarshalAs(UnmanagedType.BStr)] string ViewName);
        
        /// <summary>
        /// Moves the scene walk to its other end.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(51)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_LastSceneName([MarshalAs(UnmanagedType.BStr)] string ViewName);
        
        /// <summary>
        /// Its result depends on earlier scene-walk calls, not on its argument alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(52)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_NextSceneName([MarshalAs(UnmanagedType.BStr)] string ViewName);
        
        /// <summary>
        /// Steps the scene walk backward from the held position.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(53)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_PreviousSceneName([MarshalAs(UnmanagedType.BStr)] string ViewName);
        
        /// <summary>
        /// FHidden keeps this member out of type-library browsers. Handle is an optional VARIANT
        /// that receives Type.Missing when omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(29)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern bool Create([In, Optional, MarshalAs(UnmanagedType.Struct)] object Handle);
        
        /// <summary>
        /// Getter of the indexed Point property, keyed by view name and point name.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(54)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern HSPoint get_Point([MarshalAs(UnmanagedType.BStr)] string ViewName, [MarshalAs(UnmanagedType.BStr)] string PointName);
        
        /// <summary>
        /// The new point is addressed afterwards by the same view-and-name pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(30)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern HSPoint AddPoint([MarshalAs(UnmanagedType.BStr)] string ViewName, [MarshalAs(UnmanagedType.BStr)] string PointName);
        
        /// <summary>
        /// Same view-plus-name pattern as AddPoint, returning an HSLine.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(31)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern HSLine AddLine([MarshalAs(UnmanagedType.BStr)] string ViewName, [MarshalAs(UnmanagedType.BStr)] string LineName);
        
        /// <summary>
        /// Same view-plus-name pattern as AddPoint, returning an HSArc.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(32)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern HSArc AddArc([MarshalAs(UnmanagedType.BStr)] string ViewName, [MarshalAs(UnmanagedType.BStr)] string ArcName);
        
        /// <summary>
        /// The source point is passed by interface; the copy is placed under ViewName with
        /// NewPointName.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(33)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern HSPoint CopyPoint([MarshalAs(UnmanagedType.Interface)] HSPoint SourcePoint, [MarshalAs(UnmanagedType.BStr)] string ViewName, [MarshalAs(UnmanagedType.BStr)] string NewPointName);
        
        /// <summary>
        /// Same pattern as CopyPoint, applied to lines.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(34)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern HSLine CopyLine([MarshalAs(UnmanagedType.Interface)] HSLine SourceLine, [MarshalAs(UnmanagedType.BStr)] string ViewName, [MarshalAs(UnmanagedType.BStr)] string NewLineName);
        
        /// <summary>
        /// Same pattern as CopyPoint, applied to arcs.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(35)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern HSArc CopyArc([MarshalAs(UnmanagedType.Interface)] HSArc SourceArc, [MarshalAs(UnmanagedType.BStr)] string ViewName, [MarshalAs(UnmanagedType.BStr)] string NewArcName);
        
        /// <summary>
        /// Removes by the view-and-name pair; a false result must be checked by the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(36)]
        public virtual extern bool RemovePoint([MarshalAs(UnmanagedType.BStr)] string ViewName, [MarshalAs(UnmanagedType.BStr)] string PointName);
        
        /// <summary>
        /// Same pattern as RemovePoint, applied to lines.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(37)]
        public virtual extern bool RemoveLine([MarshalAs(UnmanagedType.BStr)] string ViewName, [MarshalAs(UnmanagedType.BStr)] string LineName);
        
        /// <summary>
        /// Same pattern as RemovePoint, applied to arcs.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(38)]
        public virtual extern bool RemoveArc([MarshalAs(UnmanagedType.BStr)] string ViewName, [MarshalAs(UnmanagedType.BStr)] string ArcName);
        
        /// <summary>
        /// The line stays in ViewName; after a true result, get_Line needs NewLineName.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(39)]
        public virtual extern bool RenameLine([MarshalAs(UnmanagedType.BStr)] string ViewName, [MarshalAs(UnmanagedType.BStr)] string CurrentLineName, [MarshalAs(UnmanagedType.BStr)] string NewLineName);
        
        /// <summary>
        /// The arc stays in ViewName; after a true result, get_Arc needs NewArcName.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(40)]
        public virtual extern bool RenameArc([MarshalAs(UnmanagedType.BStr)] string ViewName, [MarshalAs(UnmanagedType.BStr)] string CurrentArcName, [MarshalAs(UnmanagedType.BStr)] string NewArcName);
        
        /// <summary>
        /// Getter of the indexed Arc property, keyed by view name and arc name.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(55)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern HSArc get_Arc([MarshalAs(UnmanagedType.BStr)] string ViewName, [MarshalAs(UnmanagedType.BStr)] string ArcName);
        
        /// <summary>
        /// Getter of the indexed Line property, keyed by view name and line name.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(56)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern HSLine get_Line([MarshalAs(UnmanagedType.BStr)] string ViewName, [MarshalAs(UnmanagedType.BStr)] string LineName);
        
        /// <summary>
        /// The point stays in ViewName; after a true result, get_Point needs NewPointName.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(41)]
        public virtual extern bool RenamePoint([MarshalAs(UnmanagedType.BStr)] string ViewName, [MarshalAs(UnmanagedType.BStr)] string CurrentPointName, [MarshalAs(UnmanagedType.BStr)] string NewPointName);
        
        /// <summary>
        /// Unlike the other copy members, it takes only a target view name, because a view is not
        /// placed inside anything else.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(42)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern HSView CopyView([MarshalAs(UnmanagedType.Interface)] HSView SourceView, [MarshalAs(UnmanagedType.BStr)] string ViewName);
        
        /// <summary>
        /// DispId -552 is the standard dispatch ID for an ActiveX control's about box, so
        /// containers can invoke it without knowing this interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-552)]
        public virtual extern void AboutBox();
        
        /// <summary>
        /// Shares DispId 61 with set_ViewName, which is how a COM property pairs its get and put
        /// accessors; the property is indexed by int.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(61)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ViewName(int Index);
        
        /// <summary>
        /// p1 carries the value being assigned to the name at Index.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(61)]
        public virtual extern void set_ViewName(int Index, [MarshalAs(UnmanagedType.BStr)] string p1);
        
        /// <summary>
        /// Maps a view name to its int index, the reverse direction of get_ViewName.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(62)]
        public virtual extern int get_ViewIndex([MarshalAs(UnmanagedType.BStr)] string ViewName);
        
        /// <summary>
        /// Shares DispId 62 with the getter; p1 is the index assigned to the named view.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(62)]
        public virtual extern void set_ViewIndex([MarshalAs(UnmanagedType.BStr)] string ViewName, int p1);
        
        /// <summary>
        /// Lets callers test a view name before passing it to the item methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(63)]
        public virtual extern bool get_ViewExists([MarshalAs(UnmanagedType.BStr)] string ViewName);
        
        /// <summary>
        /// Setter half of the ViewExists property under DispId 63; p1 is the bool being assigned,
        /// and the COM object decides its effect.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(63)]
        public virtual extern void set_ViewExists([MarshalAs(UnmanagedType.BStr)] string ViewName, bool p1);

        /// <summary>
        /// Adding a handler makes the runtime connect a sink to the control's _DHSDatabaseEvents
        /// connection point. Removing the last handler disconnects it.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _DHSDatabaseEvents_ErrorEventHandler Error;
        /// <summary>
        /// Wired through the same connection point as Error, so both events share the one
        /// event-source interface.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _DHSDatabaseEvents_DatabaseChangeEventHandler DatabaseChange;
    }
}
