/*
 * Declares a creatable COM line control. Using new creates the object registered under the class
 * GUID, and each extern method forwards to it, with late-bound callers using the DispIds. Methods
 * returning object hand back IDispatch wrappers. The Error and DatabaseChange events are wired by
 * the runtime through the listed source interface.
 */
namespace DalriDex {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("0E33647B-2E02-4E8B-9832-150EAC83A28A")]
    [ComSourceInterfaces("DalriDex._DHSLineEvents\0\0")]
    [ComImport()]
    public class HSLineClass : _DHSLine, HSLine, _DHSLineEvents_Event {
        
        [DispId(15)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object GetDispatchPointer(bool AddReference);
        
        [DispId(16)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool Load([Optional, MarshalAs(UnmanagedType.Struct)] [In()] object FileName);
        
        [DispId(17)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool Save([Optional, MarshalAs(UnmanagedType.Struct)] [In()] object FileName);
        
        [DispId(18)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Reset();
        
        /// <summary>
        /// FHidden hides Create and GetObjectPointer from type library browsers, but both stay
        /// callable. Handle and the returned value are plain 64-bit integers with no marshaling.
        /// </summary>
        [DispId(19)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool Create(ulong Handle);
        
        [DispId(20)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern ulong GetObjectPointer();
        
        [DispId(-552)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AboutBox();
        
        /// <summary>
        /// SourcePoint is marshaled as an HSPoint interface pointer, while the result comes back as
        /// an IDispatch wrapper that the caller must cast.
        /// </summary>
        [DispId(23)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object Perpendicular([MarshalAs(UnmanagedType.Interface)] HSPoint SourcePoint);
        
        /// <summary>
        /// Intersected is passed by reference, so the COM method can report back through it; read
        /// it after the call. SourceEntity may be any IDispatch object, and the two bools are
        /// passed straight through.
        /// </summary>
        [DispId(24)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object NearestPoint([MarshalAs(UnmanagedType.IDispatch)] object SourceEntity, bool ExtrapolateThis, bool ExtrapolateEntity, ref bool Intersected);
        
        /// <summary>
        /// SourceObject is marshaled as IDispatch, so the compiler accepts any object here. What
        /// gets copied is decided by the COM side.
        /// </summary>
        [DispId(26)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void CopyFormatFrom([MarshalAs(UnmanagedType.IDispatch)] object SourceObject);

        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _DHSLineEvents_ErrorEventHandler Error;
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _DHSLineEvents_DatabaseChangeEventHandler DatabaseChange;
    }
}
