namespace HSAPPLICATIONLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System;

    /// <summary>
    /// Mode reported by ProcessManagerModeChange. Its values are not known here, so no member is
    /// declared; a handler receives the component's number as an hsProcessManagerMode.
    /// </summary>
    public enum hsProcessManagerMode
    {
    }

    /// <summary>
    /// Source interface: the component calls these members on each advised sink. The Guid follows
    /// the numbering of this library (dispinterface ...071, coclass ...073, and DalriDex's error
    /// object F5/F6/F7 with its events in the middle); it is not the component's confirmed id.
    /// No file shows the DispIds of these events, so none is declared: the runtime numbers the
    /// members itself, and the type library's DispIds must be added before the component's calls
    /// can reach a sink by DispId.
    /// </summary>
    [ComImport]
    [Guid("9B5AF072-AA1F-11D2-A0EE-00105A1CF0EF")]
    [TypeLibType(4096)]
    [InterfaceType((short) 2)]
    public interface _DHSApplicationEvents
    {
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall)]
        void AskDatabase();
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall)]
        void DatabaseChange([MarshalAs(UnmanagedType.BStr)] string databaseWithoutExtension);
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall)]
        void Done([MarshalAs(UnmanagedType.BStr)] string errorString);
        /// <summary>
        /// component and reRaiseError are by-reference: the handler's values go back to the component.
        /// </summary>
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall)]
        void Error(short impactLevel, [MarshalAs(UnmanagedType.BStr)] ref string component, int number, [MarshalAs(UnmanagedType.BStr)] string probableCause, [MarshalAs(UnmanagedType.BStr)] string suggestedAction, int helpContextID, ref bool reRaiseError);
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall)]
        void ExplorerSelectionChange();
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall)]
        void ItiInportInterrupt([MarshalAs(UnmanagedType.BStr)] string port, short portBitValue, int cardNumber);
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall)]
        void ProcessManagerModeChange(hsProcessManagerMode mode);
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall)]
        void PropertiesChange([MarshalAs(UnmanagedType.BStr)] string databaseWithoutExtension);
    }

    [ComVisible(false)]
    public delegate void _DHSApplicationEvents_AskDatabaseEventHandler();
    [ComVisible(false)]
    public delegate void _DHSApplicationEvents_DatabaseChangeEventHandler([MarshalAs(UnmanagedType.BStr)] string databaseWithoutExtension);
    [ComVisible(false)]
    public delegate void _DHSApplicationEvents_DoneEventHandler([MarshalAs(UnmanagedType.BStr)] string errorString);
    [ComVisible(false)]
    public delegate void _DHSApplicationEvents_ErrorEventHandler(short impactLevel, [MarshalAs(UnmanagedType.BStr)] ref string component, int number, [MarshalAs(UnmanagedType.BStr)] string probableCause, [MarshalAs(UnmanagedType.BStr)] string suggestedAction, int helpContextID, ref bool reRaiseError);
    [ComVisible(false)]
    public delegate void _DHSApplicationEvents_ExplorerSelectionChangeEventHandler();
    [ComVisible(false)]
    public delegate void _DHSApplicationEvents_ItiInportInterruptEventHandler([MarshalAs(UnmanagedType.BStr)] string port, short portBitValue, int cardNumber);
    [ComVisible(false)]
    public delegate void _DHSApplicationEvents_ProcessManagerModeChangeEventHandler(hsProcessManagerMode mode);
    [ComVisible(false)]
    public delegate void _DHSApplicationEvents_PropertiesChangeEventHandler([MarshalAs(UnmanagedType.BStr)] string databaseWithoutExtension);

    /// <summary>
    /// Adding the first handler through this interface makes the runtime create the provider for
    /// the component, which advises one sink per handler on the component's connection point.
    /// </summary>
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComEventInterface(typeof(_DHSApplicationEvents), typeof(_DHSApplicationEvents_EventProvider))]
    public interface _DHSApplicationEvents_Event
    {
        event _DHSApplicationEvents_AskDatabaseEventHandler AskDatabase;
        event _DHSApplicationEvents_DatabaseChangeEventHandler DatabaseChange;
        event _DHSApplicationEvents_DoneEventHandler Done;
        event _DHSApplicationEvents_ErrorEventHandler Error;
        event _DHSApplicationEvents_ExplorerSelectionChangeEventHandler ExplorerSelectionChange;
        event _DHSApplicationEvents_ItiInportInterruptEventHandler ItiInportInterrupt;
        event _DHSApplicationEvents_ProcessManagerModeChangeEventHandler ProcessManagerModeChange;
        event _DHSApplicationEvents_PropertiesChangeEventHandler PropertiesChange;
    }

    /// <summary>
    /// Coclass interface: it takes the Guid of _DHSApplication, and `new HSApplication()` creates
    /// an HSApplicationClass.
    /// </summary>
    [ComImport, Guid("9B5AF071-AA1F-11D2-A0EE-00105A1CF0EF"), CoClass(typeof(HSApplicationClass))]
    public interface HSApplication : _DHSApplication, _DHSApplicationEvents_Event
    {
    }
}
