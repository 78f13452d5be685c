/*
 * Declares two COM class wrappers, one for a calibration ActiveX control and one for a color
 * calibration control, with the same members under the same dispatch ids. Every member is an
 * extern InternalCall stub, so the runtime forwards each call to the underlying COM object rather
 * than running managed code. Each class also exposes an Error event, which is tied to the outgoing
 * interface named in its ComSourceInterfaces attribute.
 */
namespace DalriDex
{
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	/// <summary>
	/// With ComImport and this Guid, creating the class with new asks COM for the object registered
	/// under that CLSID. ClassInterfaceType.None means its members are reached only through the
	/// interfaces the class implements.
	/// </summary>
	[Guid("71d20046-251b-11d4-a247-00105a1cf0ef")]
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("DalriDex._DHSCalibrationEvents\0\0")]
	public class HSCalibrationClass : _DHSCalibration, _DHSCalibrationEvents_Event, HSCalibration
	{
		/// <summary>
		/// Dispatch id -552 is the standard id for an ActiveX control's About box.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(-552)]
		public virtual extern void AboutBox();
		[DispId(16)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object GetDispatchPointer([In] bool AddReference);
		/// <summary>
		/// Index is a short that the control uses to pick a parameter, and the name comes back
		/// marshalled from a BSTR.
		/// </summary>
		[DispId(24)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_ParameterName([In] short Index);
		[DispId(25)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern string get_ParameterDescription([In] short Index);
		/// <summary>
		/// X and Y are in/out. The caller puts image coordinates in them and reads world
		/// coordinates back from the same variables, and the bool is the control's own result.
		/// </summary>
		[DispId(17)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern bool ImageToWorld([In, Out] ref float X, [In, Out] ref float Y);
		/// <summary>
		/// This is the reverse of ImageToWorld, and it also overwrites X and Y in place.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(18)]
		public virtual extern bool WorldToImage([In, Out] ref float X, [In, Out] ref float Y);
		[DispId(19)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern bool Create([In] ulong CalibrationPointer);
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(20)]
		public virtual extern void Solve();
		/// <summary>
		/// FileName is marshalled as a VARIANT (UnmanagedType.Struct), so it is typed object and
		/// marked Optional rather than typed string.
		/// </summary>
		[DispId(21)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern bool Load([In, MarshalAs(UnmanagedType.Struct), Optional] object FileName);
		[DispId(22)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern bool Save([In, MarshalAs(UnmanagedType.Struct), Optional] object FileName);
		/// <summary>
		/// Adding or removing a handler goes through the runtime to the control's connection point
		/// for _DHSCalibrationEvents.
		/// </summary>
		[method: MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern event _DHSCalibrationEvents_ErrorEventHandler Error;
	}

	/// <summary>
	/// Mirrors HSCalibrationClass member for member under its own CLSID and events interface. Code
	/// written against one can move to the other only where the two interfaces match.
	/// </summary>
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
	[ComSourceInterfaces("DalriDex._DHSCalibrationColorEvents\0\0")]
	[Guid("71D20046-251B-11D4-A847-00105A1CF0EF")]
	public class HSCalibrationColorClass : _DHSCalibrationColor, HSCalibrationColor, _DHSCalibrationColorEvents_Event
	{
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(-552)]
		public virtual extern void AboutBox();
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(16)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object GetDispatchPointer([In] bool AddReference);
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(24)]
		public virtual extern string get_ParameterName([In] short Index);
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(25)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_ParameterDescription([In] short Index);
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(17)]
		public virtual extern bool ImageToWorld([In, Out] ref float X, [In, Out] ref float Y);
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(18)]
		public virtual extern bool WorldToImage([In, Out] ref float X, [In, Out] ref float Y);
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(19)]
		public virtual extern bool Create([In] ulong CalibrationPointer);
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(20)]
		public virtual extern void Solve();
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(21)]
		public virtual extern bool Load([In, MarshalAs(UnmanagedType.Struct), Optional] object FileName);
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(22)]
		public virtual extern bool Save([In, MarshalAs(UnmanagedType.Struct), Optional] object FileName);
		/// <summary>
		/// Uses the color-specific handler delegate, so handlers for the two classes are not
		/// interchangeable by type.
		/// </summary>
		[method: MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern event _DHSCalibrationColorEvents_ErrorEventHandler Error;
	}
}
