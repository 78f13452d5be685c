/*
 * Declares managed bindings to a COM component: a dispatch interface of application methods, a
 * class whose extern members the runtime routes to the COM object, and a sink class that receives
 * events. Callers invoke methods through HSApplicationClass, and each call is dispatched by its
 * DispId, so the IDs on _DHSApplication and on the class have to agree member by member. Events
 * run the other way: a sink method receives the event arguments and forwards them to the single
 * delegate held in its matching field, doing nothing when that field is null.
 */
namespace HSAPPLICATIONLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System;

    /// <summary>
    /// InterfaceType 2 is ComInterfaceType.InterfaceIsIDispatch, so every call goes through
    /// IDispatch by the DispId on the member rather than by vtable position; reordering members
    /// here does not change which method runs, but changing an ID does.
    /// </summary>
    [ComImport]
    [Guid("9B5AF071-AA1F-11D2-A0EE-00105A1CF0EF")]
    [TypeLibType(4112)]
    [InterfaceType((short) 2)]
    public interface _DHSApplication
    {
        /// <summary>
        /// AboutBox and Refresh carry the negative DispIds that OLE reserves for these stock
        /// methods, so these values identify the methods to the component and should not be
        /// renumbered.
        /// </summary>
        [DispId(-552)]
        [PreserveSig]
        void AboutBox();
        [DispId(-550)]
        [PreserveSig]
        void Refresh();
        
        [DispId(14)]
        [PreserveSig]
        bool ShowProperties([In] bool Modal);
        /// <summary>
        /// Both configuration methods pass a 64-bit handle plus a name marshaled as a BSTR, and
        /// PreserveSig makes the declared bool the value the caller gets back.
        /// </summary>
        [PreserveSig]
        [DispId(15)]
        bool LoadConfiguration([In] ulong FileHandle, [MarshalAs(UnmanagedType.BStr)] [In] string FileName);
        [PreserveSig]
        [DispId(0x10)]
        bool SaveConfiguration([In] ulong FileHandle, [MarshalAs(UnmanagedType.BStr)] [In] string FileName);
        [PreserveSig]
        [DispId(0x11)]
        bool HideProperties();
        [PreserveSig]
        [DispId(0x12)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetDispatchPointer([In] bool AddReference);
        [PreserveSig]
        [DispId(0x13)]
        void ControlPropertyExchange([In] ulong PropertyExchange, [MarshalAs(UnmanagedType.BStr)] [In] string PropertyPrefix);
        /// <summary>
        /// DisplayTopMost is marshaled as a VARIANT and marked Optional, so C# callers may leave it
        /// out and the runtime supplies a missing value in its place.
        /// </summary>
        [DispId(20)]
        [PreserveSig]
        bool ShowInterface([In] bool Modal, [Optional, MarshalAs(UnmanagedType.Struct), In] object DisplayTopMost);
        [DispId(0x15)]
        [PreserveSig]
        bool HideInterface();
        [PreserveSig]
        [DispId(0x16)]
        void SetDebugParameter([In] short Index, [MarshalAs(UnmanagedType.Struct), In] object Value);
        [PreserveSig]
        [DispId(0x17)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetDebugParameter([In] short Index);
    }

    /// <summary>
    /// ComSourceInterfaces names the outgoing events interface, and its string form separates
    /// interface names with null characters, which is why the name ends in nulls.
    /// ClassInterfaceType.None means no extra class interface is produced, so the object is reached
    /// only through the interfaces it implements.
    /// </summary>
    [ComImport, TypeLibType((short) 34), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("HSAPPLICATIONLib._DHSApplicationEvents\0\0"), Guid("9B5AF073-AA1F-11D2-A0EE-00105A1CF0EF")]
    public class HSApplicationClass : _DHSApplication, HSApplication, _DHSApplicationEvents_Event
    {
        /// <summary>
        /// Each member is extern with InternalCall and has no managed body; the runtime forwards
        /// the call to the COM object using the DispId shown, which matches the one on
        /// _DHSApplication.
        /// </summary>
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        public virtual extern bool ShowProperties([In] bool Modal);
        [PreserveSig, DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool LoadConfiguration([In] ulong FileHandle, [In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        public virtual extern bool SaveConfiguration([In] ulong FileHandle, [MarshalAs(UnmanagedType.BStr), In] string FileName);
        [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall), PreserveSig]
        public virtual extern bool HideProperties();
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetDispatchPointer([In] bool AddReference);
        [PreserveSig, DispId(0x13), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ControlPropertyExchange([In] ulong PropertyExchange, [In, MarshalAs(UnmanagedType.BStr)] string PropertyPrefix);
        [DispId(-550), MethodImpl(MethodImplOptions.InternalCall), PreserveSig]
        public virtual extern void Refresh();
        [PreserveSig, DispId(20), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool ShowInterface([In] bool Modal, [MarshalAs(UnmanagedType.Struct), Optional, In] object DisplayTopMost);
        [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall), PreserveSig]
        public virtual extern bool HideInterface();
        [PreserveSig, DispId(0x16), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetDebugParameter([In] short Index, [In, MarshalAs(UnmanagedType.Struct)] object Value);
        [PreserveSig, DispId(0x17), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetDebugParameter([In] short Index);
        [DispId(-552), PreserveSig, MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AboutBox();
        /// <summary>
        /// Adding and removing handlers on these extern events is carried out by the runtime, not
        /// by code written in this class.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _DHSApplicationEvents_AskDatabaseEventHandler AskDatabase;
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _DHSApplicationEvents_DatabaseChangeEventHandler DatabaseChange;
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _DHSApplicationEvents_DoneEventHandler Done;
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _DHSApplicationEvents_ErrorEventHandler Error;
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _DHSApplicationEvents_ExplorerSelectionChangeEventHandler ExplorerSelectionChange;
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _DHSApplicationEvents_ItiInportInterruptEventHandler ItiInportInterrupt;
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _DHSApplicationEvents_ProcessManagerModeChangeEventHandler ProcessManagerModeChange;
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _DHSApplicationEvents_PropertiesChangeEventHandler PropertiesChange;
    }

    /// <summary>
    /// Receives outgoing events from the component and hands each one to one stored delegate;
    /// FHidden keeps the type out of type library browsers.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _DHSApplicationEvents_SinkHelper : _DHSApplicationEvents
    {
        /// <summary>
        /// The constructor is internal, so only code in this assembly can create a sink; it starts
        /// with a zero cookie and no handlers, which leaves every event method a no-op until a
        /// field is set.
        /// </summary>
        internal _DHSApplicationEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_AskDatabaseDelegate = null;
            this.m_DatabaseChangeDelegate = null;
            this.m_DoneDelegate = null;
            this.m_ErrorDelegate = null;
            this.m_ExplorerSelectionChangeDelegate = null;
            this.m_ItiInportInterruptDelegate = null;
            this.m_ProcessManagerModeChangeDelegate = null;
            this.m_PropertiesChangeDelegate = null;
        }

        public void AskDatabase()
        {
            // The null check turns an event with no subscriber into a silent no-op instead of a
            // NullReferenceException; the same pattern is repeated in each event method below.
            if (this.m_AskDatabaseDelegate != null)
            {
                this.m_AskDatabaseDelegate();
            }
        }

        public void DatabaseChange(string databaseWithoutExtension)
        {
            if (this.m_DatabaseChangeDelegate != null)
            {
                this.m_DatabaseChangeDelegate(databaseWithoutExtension);
            }
        }

        public void Done(string errorString)
        {
            if (this.m_DoneDelegate != null)
            {
                this.m_DoneDelegate(errorString);
            }
        }

        /// <summary>
        /// component and reRaiseError are passed by reference straight through to the handler, so
        /// whatever the handler writes into them is what the caller of Error sees afterwards; with
        /// no handler set, both come back unchanged.
        /// </summary>
        public void Error(short impactLevel, ref string component, int number, string probableCause, string suggestedAction, int helpContextID, ref bool reRaiseError)
        {
            if (this.m_ErrorDelegate != null)
            {
                this.m_ErrorDelegate(impactLevel, ref component, number, probableCause, suggestedAction, helpContextID, ref reRaiseError);
            }
        }

        public void ExplorerSelectionChange()
        {
            if (this.m_ExplorerSelectionChangeDelegate != null)
            {
                this.m_ExplorerSelectionChangeDelegate();
            }
        }

        public void ItiInportInterrupt(string port, short portBitValue, int cardNumber)
        {
            if (this.m_ItiInportInterruptDelegate != null)
            {
                this.m_ItiInportInterruptDelegate(port, portBitValue, cardNumber);
            }
        }

        public void ProcessManagerModeChange(hsProcessManagerMode mode)
        {
            if (this.m_ProcessManagerModeChangeDelegate != null)
            {
                this.m_ProcessManagerModeChangeDelegate(mode);
            }
        }

        public void PropertiesChange(string databaseWithoutExtension)
        {
            if (this.m_PropertiesChangeDelegate != null)
            {
                this.m_PropertiesChangeDelegate(databaseWithoutExtension);
            }
        }

        /// <summary>
        /// These public fields are read on every event call: assigning a delegate replaces any
        /// earlier one rather than adding to it, and writing null switches that event off.
        /// </summary>
        public _DHSApplicationEvents_AskDatabaseEventHandler m_AskDatabaseDelegate;
        public _DHSApplicationEvents_DatabaseChangeEventHandler m_DatabaseChangeDelegate;
        public _DHSApplicationEvents_DoneEventHandler m_DoneDelegate;
        public _DHSApplicationEvents_ErrorEventHandler m_ErrorDelegate;
        public _DHSApplicationEvents_ExplorerSelectionChangeEventHandler m_ExplorerSelectionChangeDelegate;
        public _DHSApplicationEvents_ItiInportInterruptEventHandler m_ItiInportInterruptDelegate;
        public _DHSApplicationEvents_ProcessManagerModeChangeEventHandler m_ProcessManagerModeChangeDelegate;
        public _DHSApplicationEvents_PropertiesChangeEventHandler m_PropertiesChangeDelegate;
        public int m_dwCookie;
    }
}
