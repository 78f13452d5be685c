/*
 * Declares a creatable COM point control. Using new creates the object registered under the class
 * GUID, and each extern method is forwarded by the runtime to that object, which late-bound
 * callers address by DispId. Object results come back as IDispatch wrappers. Error and
 * DatabaseChange notifications reach managed handlers through the source interface named on the
 * class.
 */
namespace DalriDex {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("33F93614-2364-4527-A4DE-CCFADE09969D")]
    [ComSourceInterfaces("DalriDex._DHSPointEvents\0\0")]
    [ComImport()]
    public class HSPointClass : _DHSPoint, HSPoint, _DHSPointEvents_Event {
        
        [DispId(11)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object GetDispatchPointer(bool AddReference);
        
        [DispId(12)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool Load([Optional, MarshalAs(UnmanagedType.Struct)] [In()] object FileName);
        
        [DispId(13)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool Save([Optional, MarshalAs(UnmanagedType.Struct)] [In()] object FileName);
        
        [DispId(14)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Reset();
        
        /// <summary>
        /// FHidden keeps Create and GetObjectPointer out of type library browsers without blocking
        /// calls. Handle and the result cross as plain 64-bit integers.
        /// </summary>
        [DispId(15)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool Create(ulong Handle);
        
        [DispId(16)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern ulong GetObjectPointer();
        
        [DispId(-552)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AboutBox();
        
        /// <summary>
        /// SourcePoint is marshaled as IDispatch rather than as HSPoint, so the compiler accepts
        /// any object, and a managed argument is passed by its IDispatch interface.
        /// </summary>
        [DispId(21)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern float Angle([MarshalAs(UnmanagedType.IDispatch)] object SourcePoint);
        
        /// <summary>
        /// Distance takes the same IDispatch-marshaled argument as Angle and returns the float the
        /// COM method produces.
        /// </summary>
        [DispId(22)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern float Distance([MarshalAs(UnmanagedType.IDispatch)] object SourcePoint);
        
        [DispId(24)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void CopyFormatFrom([MarshalAs(UnmanagedType.IDispatch)] object SourceObject);

        /// <summary>
        /// The runtime implements the add and remove accessors, subscribing handlers to the COM
        /// object's Error notifications through the source interface listed on the class.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _DHSPointEvents_ErrorEventHandler Error;
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _DHSPointEvents_DatabaseChangeEventHandler DatabaseChange;
    }
}
