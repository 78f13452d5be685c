/*
 * Declares a creatable COM control class whose methods are extern stubs; the runtime supplies
 * their bodies by forwarding each call to the COM object registered under the class GUID.
 */
namespace DalriDex {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("00A721F7-C85F-11D3-A1E9-00105A1CF0EF")]
    [ComSourceInterfaces("DalriDex._DHSErrorObjectEvents\0\0")]
    [ComImport()]
    public class HSErrorObjectClass : _DHSErrorObject, HSErrorObject, _DHSErrorObjectEvents_Event {
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Clear();
        
        /// <summary>
        /// ControlName is marshaled as a BSTR, and Parent crosses as a plain 64-bit integer with no
        /// conversion or pinning.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AboutBoxCustom([MarshalAs(UnmanagedType.BStr)] string ControlName, ulong Parent);
    }
}
