/*
 * Declares the dispatch-only COM interface of an image object. Calls reach the object through
 * IDispatch by the DispId on each member, so those numbers must match its type library and
 * declaration order has no effect; for example, DispIds 51 and 52 sit after 57. The members load,
 * save, create and copy pixel data, and convert coordinates between image and world. They also
 * build, transform, colour and measure shapes. Parameters typed ulong carry raw addresses or
 * handles as plain numbers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DalriDex
{
	[ComImport]
	[Guid("9CDD5807-146B-11D3-A0D4-0050046EF497")]
	[InterfaceType((ComInterfaceType)2)]
	[TypeLibType((TypeLibTypeFlags)4112)]
	public interface _DHSImage
	{
		/// <summary>
		/// AddReference is a by-value bool. The result comes back marshalled as an IDispatch
		/// pointer held in a managed object.
		/// </summary>
		[DispId(28)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetDispatchPointer([In] bool AddReference);

		[DispId(29)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void Modify();

		/// <summary>
		/// FileName is optional. When a caller leaves it out, the interop layer passes a VARIANT
		/// marked as missing, and the COM object handles that case.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(30)]
		bool Save([In][Optional][MarshalAs(UnmanagedType.Struct)] object FileName);

		/// <summary>
		/// X and Y are passed by reference, so the COM object can write new values back into the
		/// caller's own variables. The bool result is returned separately.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(31)]
		bool ImageToWorld(ref float X, ref float Y);

		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(32)]
		bool WorldToImage(ref float X, ref float Y);

		/// <summary>
		/// TypeLibFuncFlags 64 is FHidden, so type library browsers do not show this member. The
		/// returned address arrives as a plain ulong.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(33)]
		[TypeLibFunc((TypeLibFuncFlags)64)]
		ulong GetObjectPointer();

		/// <summary>
		/// Width and Height are optional VARIANTs and may be left out, unlike the fixed int sizes
		/// of AttachImagePointer and CreateEx.
		/// </summary>
		[DispId(34)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		bool Create([In] ulong ImagePointer, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Width, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Height);

		/// <summary>
		/// Width and Height are short here, so no value above 32767 can be passed.
		/// AttachImagePointer and CreateEx take int sizes instead.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(35)]
		bool Copy([In] ulong RawImagePointer, [In] short Width, [In] short Height);

		/// <summary>
		/// The address and sizes are passed as plain numbers. The caller must supply a pointer that
		/// is valid for the COM object to use.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(36)]
		void AttachImagePointer([In] ulong ImagePointer, [In] int Width, [In] int Height);

		[DispId(37)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		bool Render();

		/// <summary>
		/// Only a start point and a colour are passed here. LineTo and ArcTo take end points only.
		/// </summary>
		[DispId(38)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void StartShape([In] float X, [In] float Y, [In] int Color);

		[DispId(39)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void LineTo([In] float XEnd, [In] float YEnd);

		[DispId(40)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void ArcTo([In] float XEnd, [In] float YEnd, [In] float Radius, [In] hsArcType Type);

		[DispId(41)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void ResetShapes();

		[DispId(42)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void ApplyTransform([In] float X, [In] float Y, [In] float Rotation, [In] float Scale);

		[DispId(43)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void AddCircleShape([In] float X, [In] float Y, [In] float Radius, [In] int Color);

		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(44)]
		void AddRectangleShape([In] float X1, [In] float Y1, [In] float X2, [In] float Y2, [In] int Color);

		/// <summary>
		/// Array is marshalled as a VARIANT, so a managed array arrives at the COM object as a
		/// SAFEARRAY. VerticalFlip is passed as a separate by-value flag.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(45)]
		bool CopyFromSafeArray([In][MarshalAs(UnmanagedType.Struct)] object Array, [In] bool VerticalFlip);

		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(46)]
		bool CopyToSafeArray([In][MarshalAs(UnmanagedType.Struct)] object Array, [In] bool VerticalFlip);

		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(47)]
		bool Load([In][Optional][MarshalAs(UnmanagedType.Struct)] object FileName, [In][Optional][MarshalAs(UnmanagedType.Struct)] object BMPCoordinateSystem);

		/// <summary>
		/// X and Y are plain ulong numbers rather than arrays, so the runtime allocates or copies
		/// no buffer for them. Count is the only length given.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(48)]
		bool ImageToWorldArray([In] ulong X, [In] ulong Y, [In] int Count);

		[DispId(49)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		bool WorldToImageArray([In] ulong X, [In] ulong Y, [In] int Count);

		/// <summary>
		/// The four ref floats let the COM object return values through the caller's variables in
		/// addition to the IDispatch result.
		/// </summary>
		[DispId(50)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object Calibrate([In] int Width, [In] int Height, ref float OriginX, ref float OriginY, ref float StepX, ref float StepY);

		[DispId(53)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void ComputeShapes();

		[DispId(54)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		float ComputeArea([In] int Index);

		[DispId(55)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void SetColor([In] int Index, [In] int Color);

		[DispId(56)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void SetFirst([In] int Index);

		[DispId(57)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void SetForcePositiveSign(bool ForcePositiveSign);

		[DispId(51)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		bool CreateEx([In] int Width, [In] int Height, [In] float SubSamplingFactor);

		/// <summary>
		/// SourceImage is marshalled as an IDispatch pointer. SubSamplingMode has no In attribute
		/// but, being a by-value enum, still travels in one direction only.
		/// </summary>
		[DispId(52)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void SubSampleFrom([MarshalAs(UnmanagedType.IDispatch), In] object SourceImage, [In] float SubSamplingFactor, hsSubSamplingMode SubSamplingMode);

		/// <summary>
		/// Each ref float hands the COM object a pointer to the caller's variable. Count is a
		/// short, which caps it at 32767.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(58)]
		bool ImageToWorldArrayPointer(ref float X, ref float Y, [In] short Count);

		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(59)]
		bool WorldToImageArrayPointer(ref float X, ref float Y, [In] short Count);

		/// <summary>
		/// DispId -552 is the standard DISPID_ABOUTBOX used by ActiveX controls.
		/// </summary>
		[DispId(-552)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void AboutBox();
	}
}
