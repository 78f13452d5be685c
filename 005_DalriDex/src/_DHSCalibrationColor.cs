/*
 * Declares the dispatch-only COM interface to a color calibration object. It has the same members
 * and DispIds as _DHSCalibration but its own GUID, so edits to one interface do not carry over to
 * the other. It converts points between image and world coordinates and covers creating, solving,
 * loading, saving and naming parameters.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DalriDex
{
	[Guid("71D20047-251B-11D4-A847-00105A1CF0EF")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	[ComImport]
    public interface _DHSCalibrationColor
	{
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(16)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        object GetDispatchPointer(bool AddReference);

		/// <summary>
		/// The name and description of a parameter are fetched by a short index through get_
		/// methods, which C# calls as ordinary methods.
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
		/// Like WorldToImage, this overwrites the caller's X and Y with the converted values.
		/// </summary>
		[DispId(17)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool ImageToWorld(ref float X, ref float Y);
		
		[DispId(18)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool WorldToImage(ref float X, ref float Y);
		
		[DispId(19)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool Create(ulong CalibrationPointer);
		
		[DispId(20)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Solve();
		
		/// <summary>
		/// FileName is an optional VARIANT, so a C# caller may leave it out of both Load and Save.
		/// </summary>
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
