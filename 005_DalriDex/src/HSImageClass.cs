/*
 * Wraps a creatable COM image control. Constructing HSImageClass with new creates the COM object
 * registered under the class GUID. Every method is an extern stub whose body the runtime supplies
 * by forwarding the call to that object, and late-bound callers reach each member by its DispId.
 * Calls that return object hand back an IDispatch-wrapped COM object. The Error and DatabaseChange
 * events reach managed handlers through the event source interface named on the class.
 */
namespace DalriDex {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// FCanCreate marks the class as creatable and FControl as a control. ClassInterfaceType.None
    /// means no extra class interface is generated, so callers work through the implemented
    /// interfaces. The ComSourceInterfaces string is null-separated and ends in a double null, as
    /// that attribute requires.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("9CDD5806-146B-11D3-A0D4-0050046EF497")]
    [ComSourceInterfaces("DalriDex._DHSImageEvents\0\0")]
    [ComImport()]
    public class HSImageClass : _DHSImage, HSImage, _DHSImageEvents_Event {
        
        /// <summary>
        /// AddReference is passed straight through as a bool. The result is marshaled as IDispatch
        /// and arrives as a runtime callable wrapper, which the caller casts to the interface it
        /// needs.
        /// </summary>
        [DispId(28)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object GetDispatchPointer(bool AddReference);
        
        [DispId(29)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Modify();
        
        /// <summary>
        /// FileName is optional and marshaled as a VARIANT. When a C# caller omits it, Type.Missing
        /// is sent, so the COM side sees the argument as absent.
        /// </summary>
        [DispId(30)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool Save([Optional, MarshalAs(UnmanagedType.Struct)] [In()] object FileName);
        
        /// <summary>
        /// X and Y are passed by reference, so the COM method can overwrite them in place; keep a
        /// copy if the original values are still needed.
        /// </summary>
        [DispId(31)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool ImageToWorld(ref float X, ref float Y);
        
        [DispId(32)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool WorldToImage(ref float X, ref float Y);
        
        [DispId(33)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern ulong GetObjectPointer();
        
        /// <summary>
        /// ImagePointer crosses as a plain 64-bit integer, so nothing is converted or kept alive on
        /// the managed side. Width and Height are optional VARIANTs that may be omitted.
        /// </summary>
        [DispId(34)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool Create(ulong ImagePointer, [Optional, MarshalAs(UnmanagedType.Struct)] [In()] object Width, [Optional, MarshalAs(UnmanagedType.Struct)] [In()] object Height);
        
        /// <summary>
        /// Unlike AttachImagePointer, which takes int sizes, Width and Height here are short, so
        /// each tops out at 32767; a 40000-pixel width cannot be passed.
        /// </summary>
        [DispId(35)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool Copy(ulong RawImagePointer, short Width, short Height);
        
        [DispId(36)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AttachImagePointer(ulong ImagePointer, int Width, int Height);
        
        [DispId(37)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool Render();
        
        [DispId(38)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StartShape(float X, float Y, int Color);
        
        [DispId(39)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void LineTo(float XEnd, float YEnd);
        
        [DispId(40)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ArcTo(float XEnd, float YEnd, float Radius, hsArcType Type);
        
        [DispId(41)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ResetShapes();
        
        [DispId(42)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ApplyTransform(float X, float Y, float Rotation, float Scale);
        
        [DispId(43)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddCircleShape(float X, float Y, float Radius, int Color);
        
        [DispId(44)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddRectangleShape(float X1, float Y1, float X2, float Y2, int Color);
        
        /// <summary>
        /// Array is marshaled as a VARIANT, so a managed array arrives wrapped as a SAFEARRAY.
        /// VerticalFlip is passed straight through as a bool.
        /// </summary>
        [DispId(45)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool CopyFromSafeArray([MarshalAs(UnmanagedType.Struct)] object Array, bool VerticalFlip);
        
        [DispId(46)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool CopyToSafeArray([MarshalAs(UnmanagedType.Struct)] object Array, bool VerticalFlip);
        
        [DispId(47)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool Load([Optional, MarshalAs(UnmanagedType.Struct)] [In()] object FileName, [Optional, MarshalAs(UnmanagedType.Struct)] [In()] object BMPCoordinateSystem);
        
        /// <summary>
        /// X and Y here are plain 64-bit integers rather than float references, as in the pointer
        /// variants at DispIds 58 and 59, and Count is an int rather than a short.
        /// </summary>
        [DispId(48)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool ImageToWorldArray(ulong X, ulong Y, int Count);
        
        [DispId(49)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool WorldToImageArray(ulong X, ulong Y, int Count);
        
        /// <summary>
        /// The four ref floats can be written by the COM method and read back by the caller after
        /// the call returns. The returned object is an IDispatch wrapper.
        /// </summary>
        [DispId(50)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object Calibrate(int Width, int Height, ref float OriginX, ref float OriginY, ref float StepX, ref float StepY);
        
        [DispId(53)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ComputeShapes();
        
        [DispId(54)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern float ComputeArea(int Index);
        
        [DispId(55)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetColor(int Index, int Color);
        
        [DispId(56)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetFirst(int Index);
        
        [DispId(57)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetForcePositiveSign(bool ForcePositiveSign);
        
        /// <summary>
        /// DispIds 51 and 52 appear after 57 in the source. Late-bound callers reach members by
        /// DispId, not by their order here.
        /// </summary>
        [DispId(51)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool CreateEx(int Width, int Height, float SubSamplingFactor);
        
        [DispId(52)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SubSampleFrom([MarshalAs(UnmanagedType.IDispatch)] object SourceImage, float SubSamplingFactor, hsSubSamplingMode SubSamplingMode);
        
        /// <summary>
        /// Each ref float passes the address of a single float variable. Count is a short, so it
        /// can be at most 32767.
        /// </summary>
        [DispId(58)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool ImageToWorldArrayPointer(ref float X, ref float Y, short Count);
        
        [DispId(59)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool WorldToImageArrayPointer(ref float X, ref float Y, short Count);
        
        /// <summary>
        /// -552 is the standard dispatch id reserved for showing a control's About box.
        /// </summary>
        [DispId(-552)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AboutBox();

        /// <summary>
        /// The add and remove accessors are runtime-implemented. Adding a handler subscribes it to
        /// the COM object's Error notifications through the source interface listed on the class.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _DHSImageEvents_ErrorEventHandler Error;
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _DHSImageEvents_DatabaseChangeEventHandler DatabaseChange;
    }
}
