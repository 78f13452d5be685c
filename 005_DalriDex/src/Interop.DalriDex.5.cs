/*
 * Declares the managed side of a COM component's dispatch-only interfaces: one command interface
 * for a scene object, one event interface it raises, and delegates that mirror those events. Every
 * call on _DHSScene goes through IDispatch and is bound by the DispId on each member, not by where
 * the member sits in the declaration. The int-returning getters take an index of one kind and
 * return an index of another, so a caller can go from an instance to its edge paths and from an
 * edge path to its edgels, then read coordinates and measures for each. The events interface and
 * the two delegates carry matching parameter lists, so each handler fits the event of the same
 * name.
 */
namespace DalriDex {
    
    
    /// <summary>
    /// ComImport with InterfaceIsIDispatch means the runtime never calls through a vtable here;
    /// each member call becomes an IDispatch::Invoke that uses the member's DispId. The GUID has to
    /// match the type library's dispinterface exactly, or casting a component instance to this
    /// interface fails. The TypeLibType value of 4112 combines the FDispatchable and FHidden flags.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4112)))]
    [global::System.Runtime.InteropServices.GuidAttribute("9CDD580B-146B-11D3-A0D4-0050046EF497")]
    public interface _DHSScene {
        
        /// <summary>
        /// The IDispatch marshaling hands back a runtime callable wrapper typed as object, and the
        /// caller casts it to whatever interface it needs. The bool is passed through to the
        /// component unchanged, and nothing shown here uses it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(26)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | 
            global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object GetDispatchPointer(bool AddReference);
        
        /// <summary>
        /// Takes no arguments and returns nothing, so the only thing a caller learns from it is
        /// whether the dispatch call succeeds.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(27)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | 
            global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Modify();
        
        /// <summary>
        /// Like Modify, this has no parameters and no result, so the component alone decides what
        /// it does.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(28)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | 
            global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Reset();
        
        /// <summary>
        /// FileName is marshaled as UnmanagedType.Struct, which is a VARIANT, so any
        /// variant-compatible value such as a string can be passed. The Optional attribute lets a
        /// COM-aware C# caller leave the argument out, in which case the compiler supplies
        /// Type.Missing. The bool result is the only report of the outcome that comes back.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(29)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | 
            global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool Load([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OptionalAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object FileName);
        
        /// <summary>
        /// Takes the same optional VARIANT FileName as Load, with the same Type.Missing behavior
        /// when the argument is left out. The two methods can be used as a pair for writing and
        /// reading back the component's state.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(30)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | 
            global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool Save([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OptionalAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object FileName);
        
        /// <summary>
        /// X and Y are passed by reference, so the component may overwrite both variables. Read
        /// them only after the call, and check the bool before trusting what is in them.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(31)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | 
            global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool ImageToWorld(ref float X, ref float Y);
        
        /// <summary>
        /// Has the same ref-pair signature as ImageToWorld, so for example X=10 and Y=20 go in and
        /// whatever the component writes back comes out in the same two variables.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(32)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | 
            global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool WorldToImage(ref float X, ref float Y);
        
        /// <summary>
        /// TypeLibFunc value 64 is FFuncHidden, which hides this member from type-library browsers.
        /// The result comes back as a raw 64-bit integer with no pointer type attached, so managed
        /// code must not dereference it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(33)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | 
            global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        ulong GetObjectPointer();
        
        /// <summary>
        /// Also marked FFuncHidden. It takes a raw 64-bit value of the same width that
        /// GetObjectPointer returns, and the bool reports whether the component accepted it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(34)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | 
            global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool Create(ulong Handle);
        
        /// <summary>
        /// No inputs and no result. Any values it produces can only be read through the other
        /// getters.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(35)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | 
            global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ComputeProperties();
        
        /// <summary>
        /// SpecialName marks this, and every get_ member below, as the accessor for an indexed
        /// property in the type library. C# cannot declare parameterized properties, so callers
        /// invoke the accessor directly, for example get_EdgePathLastEdgelIndex(0).
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(38)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | 
            global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        int get_EdgePathLastEdgelIndex(int EdgePathIndex);
        
        /// <summary>
        /// Takes an edgel index, such as one produced by the edge-path or model-edge-path getters,
        /// and returns a single-precision coordinate for that edgel.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(39)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | 
            global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        float get_EdgelImageX(int EdgelIndex);
        
        /// <summary>
        /// Together with get_EdgelImageX, this gives one point per edgel index. Reading both with
        /// the same index yields an X,Y pair.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(40)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | 
            global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        float get_EdgelImageY(int EdgelIndex);
        
        /// <summary>
        /// This is the world-coordinate counterpart of get_EdgelImageX and is read with the same
        /// edgel index.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(41)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | 
            global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        float get_EdgelWorldX(int EdgelIndex);
        
        /// <summary>
        /// Reading this together with get_EdgelWorldX at the same index gives the world X,Y pair.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(42)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | 
            global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        float get_EdgelWorldY(int EdgelIndex);
        
        /// <summary>
        /// Paired with get_InstanceLastEdgePathIndex, this gives the bounds of the edge-path
        /// indices that belong to one instance index. A caller can loop from the first index to the
        /// last and feed each value to the edge-path getters.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(43)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | 
            global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        int get_InstanceFirstEdgePathIndex(int InstanceIndex);
        
        /// <summary>
        /// This is the upper bound that matches get_InstanceFirstEdgePathIndex for the same
        /// instance index.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(44)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | 
            global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        int get_InstanceLastEdgePathIndex(int InstanceIndex);
        
        /// <summary>
        /// Together with get_ModelEdgePathLastEdgelIndex, this bounds the edgel indices of one
        /// model edge path, and those indices can then be passed to the edgel coordinate getters.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(45)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | 
            global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        int get_ModelEdgePathFirstEdgelIndex(int ModelEdgePathIndex);
        
        /// <summary>
        /// This is the upper bound that matches get_ModelEdgePathFirstEdgelIndex for the same model
        /// edge path index.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(46)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | 
            global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        int get_ModelEdgePathLastEdgelIndex(int ModelEdgePathIndex);
        
        /// <summary>
        /// Returns a single-precision measure keyed by the same edge path index that
        /// get_EdgePathLastEdgelIndex accepts.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(47)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | 
            global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        float get_EdgePathPerimeter(int EdgePathIndex);
        
        /// <summary>
        /// Returns a float keyed by the edge path index, and it is read independently of
        /// get_EdgePathPerimeter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(48)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | 
            global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        float get_EdgePathArea(int EdgePathIndex);
        
        /// <summary>
        /// Paired with get_EdgePathCentroidY, this gives one X,Y point for each edge path index.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(49)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | 
            global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        float get_EdgePathCentroidX(int EdgePathIndex);
        
        /// <summary>
        /// Reading this with the same index as get_EdgePathCentroidX completes the centroid pair.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(50)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | 
            global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        float get_EdgePathCentroidY(int EdgePathIndex);
        
        /// <summary>
        /// Takes a model edge path index and returns an int edgel index.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(51)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | 
            global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        int get_ModelEdgePathNextEdgelIndex(int ModelEdgePathIndex);
        
        /// <summary>
        /// Has the same signature as get_ModelEdgePathNextEdgelIndex, and its int result is an
        /// edgel index for the given model edge path.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(52)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | 
            global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        int get_ModelEdgePathPreviousEdgelIndex(int ModelEdgePathIndex);
        
        /// <summary>
        /// Returns a bool flag keyed by the edge path index.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(53)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | 
            global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        bool get_EdgePathClosed(int EdgePathIndex);
        
        /// <summary>
        /// Its DispId of 36 puts it out of numeric order among the get_ accessors, which does no
        /// harm because dispatch binds by DispId and not by position. It maps an edgel index to an
        /// int that the ModelEdgePath getters accept.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(36)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | 
            global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int FindModelEdgePathFromEdgel(int EdgelIndex);
        
        /// <summary>
        /// This is the model-edge-path counterpart of get_EdgePathPerimeter and is keyed by a model
        /// edge path index.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(54)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | 
            global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        float get_ModelEdgePathPerimeter(int ModelEdgePathIndex);
        
        /// <summary>
        /// This is the model-edge-path counterpart of get_EdgePathArea.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(55)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | 
            global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        float get_ModelEdgePathArea(int ModelEdgePathIndex);
        
        /// <summary>
        /// Paired with get_ModelEdgePathCentroidY, this gives one X,Y point for each model edge
        /// path index.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(56)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | 
            global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        float get_ModelEdgePathCentroidX(int ModelEdgePathIndex);
        
        /// <summary>
        /// Reading this with the same index as get_ModelEdgePathCentroidX completes the pair.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(57)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | 
            global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        float get_ModelEdgePathCentroidY(int ModelEdgePathIndex);
        
        /// <summary>
        /// DispId -552 is the standard OLE DISPID_ABOUTBOX, which is the id containers use to call
        /// a control's about box.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(-552)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | 
            global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AboutBox();
        
        /// <summary>
        /// SourceObject is marshaled as IDispatch, so the argument must be a COM object or a
        /// runtime callable wrapper that exposes IDispatch.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(62)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | 
            global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void CopyFormatFrom([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object SourceObject);
    }
    
    /// <summary>
    /// This is the outgoing (source) interface. The component calls these members on a sink
    /// supplied by the client, so the client implements them rather than calling them. TypeLibType
    /// value 4096 is FDispatchable alone, so this interface, unlike _DHSScene, is not hidden.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4096)))]
    [global::System.Runtime.InteropServices.GuidAttribute("9CDD580C-146B-11D3-A0D4-0050046EF497")]
    public interface _DHSSceneEvents {
        
        /// <summary>
        /// DispId -608 is the standard OLE DISPID_ERROREVENT. Description and CancelDisplay are
        /// passed by reference, so a handler can replace the message text or set CancelDisplay to
        /// true, and the component then reads the changed values back.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(-608)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | 
            global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Error(short Number, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string Description, int Scode, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Source, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string HelpFile, int HelpContext, ref bool CancelDisplay);

        /// <summary>
        /// Carries a single BStr string each time the component raises the event.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | 
            global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DatabaseChange([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ProcessName);
    }

    /// <summary>
    /// ComVisible(false) keeps this delegate out of any exported type library. Its parameter list
    /// and BStr marshaling mirror DatabaseChange exactly, so a handler of this type can be wired to
    /// that event.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DHSSceneEvents_DatabaseChangeEventHandler([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ProcessName);

    /// <summary>
    /// This delegate mirrors _DHSSceneEvents.Error, including both ref parameters. A handler that
    /// changes Description or CancelDisplay sends the new values back to the component, so keep the
    /// two signatures identical whenever either one changes.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DHSSceneEvents_ErrorEventHandler(short Number, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string Description, int Scode, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Source, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string HelpFile, int HelpContext, ref bool CancelDisplay);
}
