/*
 * Wraps a COM class, identified by a fixed CLSID, whose members are all extern, so their bodies
 * run inside the native object through the runtime's COM interop layer rather than in managed
 * code. Callers create the object with new, call methods and indexed property getters that each
 * carry a dispatch ID, and can subscribe to two events raised through the object's outgoing event
 * interface. The only shared state is the native object itself, so each getter returns whatever
 * that object holds at the time of the call. The file declares no managed fields, logic or
 * required call order of its own.
 */
namespace DalriDex
{
    /// <summary>
    /// ComImport with this Guid makes new HSSceneClass() create the COM object registered under
    /// that CLSID instead of a managed instance. ClassInterfaceType.None means no class interface
    /// is generated, so calls reach the object through the interfaces in the base list. The
    /// ComSourceInterfaces string is a name list ended by a double null, naming _DHSSceneEvents as
    /// the single event source for the events below. FCanCreate and FControl mark the class in its
    /// type library as creatable and as a control.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("DalriDex._DHSSceneEvents\0\0")]
    [System.Runtime.InteropServices.Guid("9CDD580A-146B-11D3-A0D4-0050046EF497")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate | System.Runtime.InteropServices.TypeLibTypeFlags.FControl)]
    public class HSSceneClass : _DHSScene, HSScene, _DHSSceneEvents_Event
    {
        
        /// <summary>
        /// PreserveSig together with InternalCall keeps the signature exactly as declared and
        /// leaves the body to the runtime, which forwards the call to the COM object; every member
        /// below carries the same pair. The result comes back as an IDispatch pointer wrapped in an
        /// object reference, and AddReference is passed straight through, so its effect is decided
        /// by the native code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object GetDispatchPointer(bool AddReference);
        
        /// <summary>
        /// Takes no arguments and returns nothing, so any effect is confined to state inside the
        /// COM object and shows only through later calls on it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        public virtual extern void Modify();
        
        /// <summary>
        /// The dispatch ID, not the order of declaration, is what names each member to the object
        /// when it is called through IDispatch.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        public virtual extern void Reset();
        
        /// <summary>
        /// FileName is marshalled as a VARIANT, since UnmanagedType.Struct on an object parameter
        /// means that, so a string or another variant-compatible value can be passed. Because it is
        /// marked Optional, a C# caller may leave it out, and then Type.Missing is sent, which the
        /// native side receives as a missing-parameter VARIANT. The bool result is whatever the
        /// object returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        public virtual extern bool Load([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object FileName);
        
        /// <summary>
        /// Takes FileName the same way as Load, including the option of leaving it out.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        public virtual extern bool Save([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object FileName);
        
        /// <summary>
        /// X and Y are passed by reference, so the caller's variables carry the input point in and
        /// may be overwritten on return; pass copies if the original values must survive. Check the
        /// bool result before relying on what X and Y hold afterwards.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        public virtual extern bool ImageToWorld(ref float X, ref float Y);
        
        /// <summary>
        /// Uses the same in-place ref pattern as ImageToWorld, so the same care with the caller's
        /// variables applies.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        public virtual extern bool WorldToImage(ref float X, ref float Y);
        
        /// <summary>
        /// FHidden keeps this member out of type library browsers but it stays callable; the 64-bit
        /// unsigned result is a raw number to which the managed side attaches no meaning.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern ulong GetObjectPointer();
        
        /// <summary>
        /// Also hidden; Handle is a 64-bit unsigned value handed unchanged to the object, the same
        /// width that GetObjectPointer returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern bool Create(ulong Handle);
        
        /// <summary>
        /// Takes no arguments and returns nothing, so anything it produces stays in the COM object
        /// and can only be read back through the object's other members.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        public virtual extern void ComputeProperties();
        
        /// <summary>
        /// SpecialName with a get_ prefix marks this as the getter of an indexed property from the
        /// type library, so each get_ member below takes one int index and returns a single value
        /// per call. Any check of the index range happens inside the native object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        public virtual extern int get_EdgePathLastEdgelIndex(int EdgePathIndex);
        
        /// <summary>
        /// The edgel coordinate getters come in image and world pairs, each read separately, so one
        /// point takes two calls, X then Y, with the same EdgelIndex.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        [System.Runtime.InteropServices.DispIdAttribute(39)]
        public virtual extern float get_EdgelImageX(int EdgelIndex);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        public virtual extern float get_EdgelImageY(int EdgelIndex);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        public virtual extern float get_EdgelWorldX(int EdgelIndex);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        [System.Runtime.InteropServices.DispIdAttribute(42)]
        public virtual extern float get_EdgelWorldY(int EdgelIndex);
        
        /// <summary>
        /// Paired with get_InstanceLastEdgePathIndex below; both take the same InstanceIndex and
        /// return an int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        [System.Runtime.InteropServices.DispIdAttribute(43)]
        public virtual extern int get_InstanceFirstEdgePathIndex(int InstanceIndex);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        [System.Runtime.InteropServices.DispIdAttribute(44)]
        public virtual extern int get_InstanceLastEdgePathIndex(int InstanceIndex);
        
        /// <summary>
        /// Model edge paths have both a first and a last getter here, while edge paths expose only
        /// a last edgel getter above, so the two kinds of path are read through different members.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        [System.Runtime.InteropServices.DispIdAttribute(45)]
        public virtual extern int get_ModelEdgePathFirstEdgelIndex(int ModelEdgePathIndex);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        [System.Runtime.InteropServices.DispIdAttribute(46)]
        public virtual extern int get_ModelEdgePathLastEdgelIndex(int ModelEdgePathIndex);
        
        /// <summary>
        /// Perimeter, area and the two centroid coordinates are separate float getters over the
        /// same EdgePathIndex, so a full set of figures for one path takes four calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        [System.Runtime.InteropServices.DispIdAttribute(47)]
        public virtual extern float get_EdgePathPerimeter(int EdgePathIndex);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        [System.Runtime.InteropServices.DispIdAttribute(48)]
        public virtual extern float get_EdgePathArea(int EdgePathIndex);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        [System.Runtime.InteropServices.DispIdAttribute(49)]
        public virtual extern float get_EdgePathCentroidX(int EdgePathIndex);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        public virtual extern float get_EdgePathCentroidY(int EdgePathIndex);
        
        /// <summary>
        /// Next and previous both take a model edge path index, not an edgel index, and return an
        /// int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        public virtual extern int get_ModelEdgePathNextEdgelIndex(int ModelEdgePathIndex);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        public virtual extern int get_ModelEdgePathPreviousEdgelIndex(int ModelEdgePathIndex);
        
        /// <summary>
        /// A bool getter per EdgePathIndex; no model edge path counterpart is declared for it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        public virtual extern bool get_EdgePathClosed(int EdgePathIndex);
        
        /// <summary>
        /// A plain method rather than a getter, with dispatch ID 36 placed among the getters; it
        /// takes an edgel index and returns an int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        public virtual extern int FindModelEdgePathFromEdgel(int EdgelIndex);
        
        /// <summary>
        /// The model edge path figures mirror the edge path ones at dispatch IDs 54 to 57, again
        /// one float per call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        public virtual extern float get_ModelEdgePathPerimeter(int ModelEdgePathIndex);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        [System.Runtime.InteropServices.DispIdAttribute(55)]
        public virtual extern float get_ModelEdgePathArea(int ModelEdgePathIndex);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        [System.Runtime.InteropServices.DispIdAttribute(56)]
        public virtual extern float get_ModelEdgePathCentroidX(int ModelEdgePathIndex);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        [System.Runtime.InteropServices.DispIdAttribute(57)]
        public virtual extern float get_ModelEdgePathCentroidY(int ModelEdgePathIndex);
        
        /// <summary>
        /// Dispatch ID -552 is the standard COM ID for an About box, so containers that look for
        /// that ID can invoke it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-552)]
        public virtual extern void AboutBox();
        
        /// <summary>
        /// SourceObject is marshalled as an IDispatch pointer, so the argument must be an object
        /// that can be exposed to COM; the work itself happens inside the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(62)]
        public virtual extern void CopyFormatFrom([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object SourceObject);

        /// <summary>
        /// Adding and removing a handler are done by the runtime, which connects to the object
        /// through the _DHSSceneEvents source named on the class; the handler then runs when the
        /// native object raises the event.
        /// </summary>
        [method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern event _DHSSceneEvents_ErrorEventHandler Error;
        /// <summary>
        /// Hooked the same way as Error, through the same event source.
        /// </summary>
        [method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern event _DHSSceneEvents_DatabaseChangeEventHandler DatabaseChange;
    }
}
