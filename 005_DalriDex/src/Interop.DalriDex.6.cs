/*
 * Declares, for use through COM, a dispatch-only view interface, its event interface with two
 * delegates matching its events, and the int-backed enumerations that go with them.
 * InterfaceType(2) selects IDispatch, so each call is bound by its DispId rather than by member
 * order, and each get_/set_ pair shares one DispId as the two halves of an indexed property.
 * Scenes, points, lines and arcs each have add, remove, rename, get-by-name, name-by-index,
 * index-by-name and exists members; images have all of these except get-by-name. Every member
 * carries PreserveSig and InternalCall, so the runtime supplies the body.
 */
#pragma warning disable CS1591

namespace DalriDex
{
    /// <summary>
    /// Interface _DHSView
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.InterfaceType(((short)(2)))]
    [global::System.Runtime.InteropServices.Guid("9CDD580F-146B-11D3-A0D4-0050046EF497")]
    [global::System.Runtime.InteropServices.TypeLibType(((short)(4112)))]
    public interface _DHSView
    {
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(6)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object GetDispatchPointer(bool AddReference);
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(7)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool Load([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct), global::System.Runtime.InteropServices.In(), global::System.Runtime.InteropServices.Optional()] object FileName);
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(8)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool Save([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct), global::System.Runtime.InteropServices.In(), global::System.Runtime.InteropServices.Optional()] object FileName);
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(9)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Reset();
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(10)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Modify();
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(11)]
        [global::System.Runtime.InteropServices.TypeLibFunc(((short)(64)))]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool Create(ulong Handle);
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(12)]
        [global::System.Runtime.InteropServices.TypeLibFunc(((short)(64)))]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        ulong GetObjectPointer();
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(((int)(-552)))]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AboutBox();
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(17)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        HSImage AddImage([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ImageName, [global::System.Runtime.InteropServices.In(), global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object ImageType);
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(18)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool RemoveImage([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ImageName);
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(19)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool RenameImage([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ImageName, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string NewImageName);
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(20)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        string get_ImageName(int Index);
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(20)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        void set_ImageName(int Index, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string p1);
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(21)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        int get_ImageIndex([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ImageName);
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(21)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        void set_ImageIndex([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ImageName, int p1);
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(22)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        bool get_ImageExists([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ImageName);
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(22)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        void set_ImageExists([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ImageName, bool p1);
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(24)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        HSScene get_Scene([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string SceneName);
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(25)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        HSScene AddScene([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string SceneName);
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(26)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool RemoveScene([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string SceneName);
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(27)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool RenameScene([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string SceneName, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string NewSceneName);
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(28)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        string get_SceneName(int Index);
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(28)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        void set_SceneName(int Index, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string p1);
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(29)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        int get_SceneIndex([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string SceneName);
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(29)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        void set_SceneIndex([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string SceneName, int p1);
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(30)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        bool get_SceneExists([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string SceneName);
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(30)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        void set_SceneExists([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string SceneName, bool p1);
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(32)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        HSPoint get_Point([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string PointName);
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(33)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        HSPoint AddPoint([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string PointName);
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(34)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool RemovePoint([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string PointName);
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(35)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool RenamePoint([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string PointName, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string NewPointName);
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(36)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        string get_PointName(int Index);
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(36)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        void set_PointName(int Index, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string p1);
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(37)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        int get_PointIndex([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string PointName);
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(37)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        void set_PointIndex([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string PointName, int p1);
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(38)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        bool get_PointExists([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string PointName);
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(38)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        void set_PointExists([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string PointName, bool p1);
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(40)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        HSLine get_Line([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string LineName);
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(41)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        HSLine AddLine([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string LineName);
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(42)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool RemoveLine([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string LineName);
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(43)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool RenameLine([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string LineName, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string NewLineName);
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(44)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        string get_LineName(int Index);
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(44)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        void set_LineName(int Index, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string p1);
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(45)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        bool get_LineExists([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string LineName);
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(45)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        void set_LineExists([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string LineName, bool p1);
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(46)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        int get_LineIndex([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string LineName);
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(46)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        void set_LineIndex([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string LineName, int p1);
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(48)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        HSArc get_Arc([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ArcName);
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(49)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        HSArc AddArc([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ArcName);
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(50)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool RemoveArc([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ArcName);
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(51)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool RenameArc([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ArcName, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string NewArcName);
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(52)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        string get_ArcName(int Index);
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(52)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        void set_ArcName(int Index, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string p1);
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(53)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        int get_ArcIndex([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ArcName);
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(53)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        void set_ArcIndex([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ArcName, int p1);
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(54)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        bool get_ArcExists([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ArcName);
        /// <summary>
        /// _DHSView Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(54)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        void set_ArcExists([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ArcName, bool p1);
    }

    /// <summary>
    /// DispInterface _DHSViewEvents
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.InterfaceType(((short)(2)))]
    [global::System.Runtime.InteropServices.TypeLibType(((short)(4096)))]
    [global::System.Runtime.InteropServices.Guid("9CDD5810-146B-11D3-A0D4-0050046EF497")]
    public interface _DHSViewEvents
    {
        /// <summary>
        /// _DHSViewEvents Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(((int)(-608)))]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Error(short Number, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string Description, int Scode, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Source, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string HelpFile, int HelpContext, ref bool CancelDisplay);
        /// <summary>
        /// _DHSViewEvents Interface
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DatabaseChange([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ProcessName);
    }

    /// <summary>
    /// EventsVtableInterface _DHSViewEvents
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DHSViewEvents_ErrorEventHandler(short Number, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string Description, int Scode, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Source, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string HelpFile, int HelpContext, ref bool CancelDisplay);

    /// <summary>
    /// EventsVtableInterface _DHSViewEvents
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DHSViewEvents_DatabaseChangeEventHandler([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ProcessName);

    /// <summary>
    /// Enum hsArcType
    /// </summary>
    public enum hsArcType
    {
        /// <summary>
        /// Enumerator hsConvexOutside
        /// </summary>
        hsConvexOutside = 0,
        /// <summary>
        /// Enumerator hsConcaveOutside
        /// </summary>
        hsConcaveOutside = 1,
        /// <summary>
        /// Enumerator hsConvexInside
        /// </summary>
        hsConvexInside = 2,
        /// <summary>
        /// Enumerator hsConcaveInside
        /// </summary>
        hsConcaveInside = 3,
    }

    /// <summary>
    /// Enum hsCalibrationColorType
    /// </summary>
    public enum hsCalibrationColorType
    {
        /// <summary>
        /// Enumerator hsCalibrationColorUndefined
        /// </summary>
        hsCalibrationColorUndefined = 0,
        /// <summary>
        /// Enumerator hsCalibrationColorFilterCharacteristicsModel
        /// </summary>
        hsCalibrationColorFilterCharacteristicsModel = 1,
    }

    /// <summary>
    /// Enum hsCalibrationState
    /// </summary>
    public enum hsCalibrationState
    {
        /// <summary>
        /// Enumerator hsCalibrationReady
        /// </summary>
        hsCalibrationReady = 1,
        /// <summary>
        /// Enumerator hsCalibrationSolveFailed
        /// </summary>
        hsCalibrationSolveFailed = 2,
        /// <summary>
        /// Enumerator hsCalibrationParameterChanged
        /// </summary>
        hsCalibrationParameterChanged = 256,
        /// <summary>
        /// Enumerator hsCalibrationPointChanged
        /// </summary>
        hsCalibrationPointChanged = 512,
    }

    /// <summary>
    /// Enum hsCalibrationType
    /// </summary>
    public enum hsCalibrationType
    {
        /// <summary>
        /// Enumerator hsCalibrationUndefined
        /// </summary>
        hsCalibrationUndefined = 0,
        /// <summary>
        /// Enumerator hsCalibrationXYScale
        /// </summary>
        hsCalibrationXYScale = 1,
        /// <summary>
        /// Enumerator hsCalibrationPerspectiveOld
        /// </summary>
        hsCalibrationPerspectiveOld = 2,
        /// <summary>
        /// Enumerator hsCalibrationDistortionLUT
        /// </summary>
        hsCalibrationDistortionLUT = 3,
        /// <summary>
        /// Enumerator hsCalibrationDistortionModel
        /// </summary>
        hsCalibrationDistortionModel = 4,
        /// <summary>
        /// Enumerator hsCalibrationPerspective
        /// </summary>
        hsCalibrationPerspective = 5,
        /// <summary>
        /// The members run 0 through 7 and then jump to 9, so no member has the value 8. A cast
        /// such as (hsCalibrationType)8 still compiles, but Enum.IsDefined returns false for it and
        /// its ToString() prints "8". Because 6 is set explicitly, moving this line in the source
        /// does not change its value. Changing the number itself would change what any stored or
        /// passed value of 6 means. As with every enum here, default(hsCalibrationType) is the
        /// member with value 0, hsCalibrationUndefined.
        /// </summary>
        hsCalibrationAuto = 6,
        /// <summary>
        /// Enumerator hsCalibrationAffine
        /// </summary>
        hsCalibrationAffine = 7,
        /// <summary>
        /// Enumerator hsCalibrationXYZ
        /// </summary>
        hsCalibrationXYZ = 9,
    }

    /// <summary>
    /// Enum hsCoordinateSystem
    /// </summary>
    public enum hsCoordinateSystem
    {
        /// <summary>
        /// Enumerator hsCoordinateSystemImage
        /// </summary>
        hsCoordinateSystemImage = 0,
        /// <summary>
        /// Enumerator hsCoordinateSystemWorld
        /// </summary>
        hsCoordinateSystemWorld = 1,
        /// <summary>
        /// Enumerator hsCoordinateSystemObject
        /// </summary>
        hsCoordinateSystemObject = 2,
        /// <summary>
        /// Enumerator hsCoordinateSystemTool
        /// </summary>
        hsCoordinateSystemTool = 3,
    }

    /// <summary>
    /// Enum hsCoordinateSystemType
    /// </summary>
    public enum hsCoordinateSystemType
    {
        /// <summary>
        /// Enumerator hsRightHanded
        /// </summary>
        hsRightHanded = 0,
        /// <summary>
        /// Enumerator hsLeftHanded
        /// </summary>
        hsLeftHanded = 1,
    }

    /// <summary>
    /// Enum hsImageType
    /// </summary>
    public enum hsImageType
    {
        /// <summary>
        /// Enumerator hsImageReserved
        /// </summary>
        hsImageReserved = 0,
        /// <summary>
        /// Enumerator hsImage8bppGreyScale
        /// </summary>
        hsImage8bppGreyScale = 1,
        /// <summary>
        /// The image type values are 0, 1, 10, 20 and 21, not a contiguous range. They cannot index
        /// a five-element array directly, so a lookup has to switch on the named members. A cast
        /// such as (hsImageType)2 produces an unnamed value that matches no case in such a switch
        /// and would reach only a default branch.
        /// </summary>
        hsImage32bppRgb = 10,
        /// <summary>
        /// The enum has no Flags attribute, so these numbers are distinct codes, not bits to
        /// combine. For example, hsImage16bppGreyScale | hsImage8bppGreyScale is 20 | 1 = 21, which
        /// reads back as hsImage16bppHeightMap. That result comes only from how the numbers happen
        /// to line up, not from any meaning of either member.
        /// </summary>
        hsImage16bppGreyScale = 20,
        /// <summary>
        /// As the largest value, 21 is the upper bound of the named set. Even so, a range check
        /// from 0 to 21 still admits 17 unnamed values: 2 through 9 and 11 through 19.
        /// Enum.IsDefined is the test that accepts only the five named members.
        /// </summary>
        hsImage16bppHeightMap = 21,
    }

    /// <summary>
    /// Enum hsSceneType
    /// </summary>
    public enum hsSceneType
    {
        /// <summary>
        /// Enumerator hsSceneReserved
        /// </summary>
        hsSceneReserved = 0,
        /// <summary>
        /// Enumerator hsSceneStandard
        /// </summary>
        hsSceneStandard = 4,
        /// <summary>
        /// Enumerator hsSceneModel
        /// </summary>
        hsSceneModel = 5,
        /// <summary>
        /// Enumerator hsSceneModelSource
        /// </summary>
        hsSceneModelSource = 6,
        /// <summary>
        /// Enumerator hsSceneInstances
        /// </summary>
        hsSceneInstances = 7,
    }

    /// <summary>
    /// Enum hsSubSamplingMode
    /// </summary>
    public enum hsSubSamplingMode
    {
        /// <summary>
        /// Enumerator hsSubSamplingInteger
        /// </summary>
        hsSubSamplingInteger = 0,
        /// <summary>
        /// Enumerator hsSubSamplingFloat
        /// </summary>
        hsSubSamplingFloat = 1,
    }

    /// <summary>
    /// Enum hsUnitsLength
    /// </summary>
    public enum hsUnitsLength
    {
        /// <summary>
        /// As the zero value, hsMeter is what default(hsUnitsLength), a new field of this type and
        /// a new array element all hold. A units field that is never assigned therefore reads as
        /// this member rather than signalling that no unit was chosen.
        /// </summary>
        hsMeter = 0,
        /// <summary>
        /// The length units run 0 through 8 with no gaps, so (int)unit can index a nine-element
        /// table directly. For example, hsCentimeter reads slot 1 and hsCalibrationUnit reads slot
        /// 8.
        /// </summary>
        hsCentimeter = 1,
        /// <summary>
        /// The values are written out explicitly, so reordering these lines in the source does not
        /// change that this member is 2. Editing the number itself would change what every existing
        /// stored or passed value of 2 means.
        /// </summary>
        hsMillimeter = 2,
        /// <summary>
        /// Enum.Parse(typeof(hsUnitsLength), "3") returns hsMicron, and so does Enum.Parse with the
        /// text "hsMicron". Parsing by name is case-sensitive unless the overload with ignoreCase
        /// set to true is used.
        /// </summary>
        hsMicron = 3,
        /// <summary>
        /// The comparisons &lt; and &gt; act only on the numbers. hsYard (4) compares greater than
        /// hsMicron (3) and less than hsFoot (5), which says nothing about the physical size of
        /// either unit.
        /// </summary>
        hsYard = 4,
        /// <summary>
        /// Casting an int to this enum performs no check. (hsUnitsLength)5 is hsFoot, but
        /// (hsUnitsLength)9 also compiles and gives a value whose ToString() prints "9".
        /// </summary>
        hsFoot = 5,
        /// <summary>
        /// Without a Flags attribute, each value is a single code. hsCentimeter | hsMillimeter
        /// gives 1 | 2 = 3, which reads back as hsMicron, not as a combination of both units.
        /// </summary>
        hsInch = 6,
        /// <summary>
        /// (int)hsMil yields 7 and hsMil.ToString() yields "hsMil". Code that stores units as
        /// numbers depends on the 7, code that stores them as text depends on the name, and
        /// renaming or renumbering this member breaks the matching form.
        /// </summary>
        hsMil = 7,
        /// <summary>
        /// As the highest value, 8 closes the contiguous range. A bounds check of 0 &lt;= (int)unit
        /// &lt;= 8 accepts exactly the nine named members, and a table indexed by value needs nine
        /// slots. Adding a member after this one raises both limits.
        /// </summary>
        hsCalibrationUnit = 8,
    }

    /// <summary>
    /// Enum hsUnitsOrientation
    /// </summary>
    public enum hsUnitsOrientation
    {
        /// <summary>
        /// Being 0, hsRadian is the default of hsUnitsOrientation. An orientation unit that is
        /// never assigned reads as this member.
        /// </summary>
        hsRadian = 0,
        /// <summary>
        /// Only 0 and 1 are named, so casting any other int yields an unnamed value. A test such as
        /// unit == hsUnitsOrientation.hsDegree treats every value other than 1, unnamed ones
        /// included, as not this member.
        /// </summary>
        hsDegree = 1,
    }
}

#pragma warning restore CS1591
