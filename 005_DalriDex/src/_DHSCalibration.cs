/*
 * Declares the dispatch-only COM interface to a calibration object that maps points between image
 * and world coordinates. It also exposes creating, solving, loading and saving the calibration,
 * and naming its parameters by index. Calls are matched by DispId, so members can be listed out of
 * id order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DalriDex
{
	[Guid("71D20047-251B-11D4-A247-00105A1CF0EF")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	[ComImport]
	public interface _DHSCalibration
	{
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(16)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        object GetDispatchPointer(bool AddReference);
		
		/// <summary>
		/// These are declared as plain methods with a get_ prefix, so C# calls them directly rather
		/// than through an indexed property.
		/// </summary>
		[DispId(24)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParameterName(short Index);

        [DispId(25)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParameterDescription(short Index);

		/// <summary>
		/// X and Y are converted in place: the control writes its results back into the caller's
		/// variables, and a bool is returned alongside.
		/// </summary>
		[DispId(17)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool ImageToWorld(ref float X, ref float Y);
		
		[DispId(18)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool WorldToImage(ref float X, ref float Y);
		
		/// <summary>
		/// CalibrationPointer is a plain 64-bit integer, not an interface, so no object marshaling
		/// or reference counting applies.
		/// </summary>
		[DispId(19)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool Create(ulong CalibrationPointer);
		
		[DispId(20)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Solve();
		
		[DispId(21)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool Load([Optional, In, MarshalAs(UnmanagedType.Struct)] object FileName);
		
		[DispId(22)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool Save([Optional, In, MarshalAs(UnmanagedType.Struct)] object FileName);
		
		[DispId(-552)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void AboutBox();
	}
}
