/*
 * Declares a managed wrapper for a COM class identified by the given GUID. Creating an instance
 * with new asks the runtime to create that COM object. Every member is extern, so each call is
 * routed by the runtime into the COM object rather than run as managed code. The class exposes no
 * class interface of its own, so callers reach it through _DHSArc, HSArc and _DHSArcEvents_Event.
 * _DHSArcEvents is named as the source interface through which the COM object raises Error and
 * DatabaseChange.
 */
namespace DalriDex
{
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The source-interface list is a null-separated string ending in a double null, so another
    /// event interface would be inserted as a further name before that terminator.
    /// </summary>
    [System.Runtime.InteropServices.ComSourceInterfaces("DalriDex._DHSArcEvents\0\0")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("476c6af3-d8b1-44a6-920c-1f3ba758b82c")]
    [System.Runtime.InteropServices.TypeLibType(((short)(34)))]
    [System.Runtime.InteropServices.ComImport()]
    public class HSArcClass : _DHSArc, HSArc, _DHSArcEvents_Event
    {
        
        /// <summary>
        /// DispId values fix the dispatch number under which late-bound IDispatch callers reach
        /// each member, and they must match the COM type library. GetDispatchPointer hands back its
        /// result marshalled as an IDispatch reference.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object GetDispatchPointer(bool AddReference);
        
        /// <summary>
        /// FileName is an optional object marshalled as a VARIANT (UnmanagedType.Struct), so any
        /// variant-compatible value may be passed or the argument left out. The bool result is the
        /// COM method's own answer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(17)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool Load([System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] [System.Runtime.InteropServices.In()] object FileName);
        
        [System.Runtime.InteropServices.DispId(18)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool Save([System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] [System.Runtime.InteropServices.In()] object FileName);
        
        [System.Runtime.InteropServices.DispId(19)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Reset();
        
        /// <summary>
        /// Create takes a 64-bit unsigned handle value and GetObjectPointer returns one. Both carry
        /// the same TypeLibFunc flag value, which is taken as it stands.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFunc(((short)(64)))]
        [System.Runtime.InteropServices.DispId(20)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool Create(ulong Handle);
        
        [System.Runtime.InteropServices.DispId(21)]
        [System.Runtime.InteropServices.TypeLibFunc(((short)(64)))]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern ulong GetObjectPointer();
        
        [System.Runtime.InteropServices.DispId(-552)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AboutBox();
        
        /// <summary>
        /// Entity arguments are marshalled as IDispatch references, so any COM-visible object can
        /// be passed, and the COM object decides which ones it accepts.
        /// </summary>
        [System.Runtime.InteropServices.DispId(25)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void CopyFormatFrom([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object SourceObject);
        
        /// <summary>
        /// Besides the returned IDispatch reference, NearestPoint can report back through the ref
        /// Intersected flag, whose value the COM side may overwrite. The two Extrapolate flags are
        /// passed in unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispId(26)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object NearestPoint([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object SourceEntity, bool ExtrapolateThis, bool ExtrapolateEntity, ref bool Intersected);
        
        [System.Runtime.InteropServices.DispId(27)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool AngleWithinRange(float Angle);

        /// <summary>
        /// The event add and remove accessors are extern as well, so subscribing to Error or
        /// DatabaseChange is handled by the runtime through _DHSArcEvents_Event, with no managed
        /// delegate field in this class.
        /// </summary>
        [method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern event _DHSArcEvents_ErrorEventHandler Error;
        [method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern event _DHSArcEvents_DatabaseChangeEventHandler DatabaseChange;
    }
}
