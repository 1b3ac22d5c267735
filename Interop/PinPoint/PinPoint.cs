/*
 * Connects .NET code to a COM plate-solving engine. The interfaces declare what the engine exposes
 * for images, star lists and rendered bitmaps, and the enums carry the integer codes those calls
 * exchange. Members are bound by dispatch number, with strings passed as BSTRs, object parameters
 * as VARIANTs, and star lists enumerated through the standard new-enum slot so foreach works. On
 * the first handler added, the event provider looks up the engine's connection point; each handler
 * then gets its own sink helper, registered with Advise and kept in a list with its cookie. The
 * engine calls every registered sink, each sink forwards only to its one delegate, and removing
 * the last handler releases the connection point.
 */
namespace PinPoint {


    /// <summary>
    ///_PinPointEvents_SinkHelper 
    /// </summary>
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _PinPointEvents_SinkHelper : _PinPointEvents {
        
        /// <summary>
        ///_PinPointEvents_ScanProgressEventHandler
        /// </summary>
        public _PinPointEvents_ScanProgressEventHandler m_ScanProgressDelegate;
        
        /// <summary>
        ///_PinPointEvents_CheckpointEventHandler
        /// </summary>
        public _PinPointEvents_CheckpointEventHandler m_CheckpointDelegate;
        
        /// <summary>
        ///_PinPointEvents_SolveStatusEventHandler 
        /// </summary>
        public _PinPointEvents_SolveStatusEventHandler m_SolveStatusDelegate;
        
        /// <summary>
        ///Int32
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        ///ScanProgress
        /// </summary>
        public void ScanProgress(short progress) {
            // The engine calls this on every registered sink. Each sink holds only the delegate
            // set by the add method that created it, so on a sink made for another event this
            // field is null and the call does nothing.
            if ((m_ScanProgressDelegate != null)) {
                // The progress value reaches the handler unchanged as a short, with no range check
                // here.
                m_ScanProgressDelegate(progress);
            }
        }
        
        /// <summary>
        ///Checkpoint
        /// </summary>
        public void Checkpoint(ref bool value) {
            // The ref value goes back to the engine when this method returns. With no handler on
            // this sink, the engine gets back exactly what it sent.
            if ((m_CheckpointDelegate != null)) {
                // The handler's parameter is out, so the language makes it assign a value before
                // reading it, and that value replaces the one the engine sent. Example: the engine
                // sends false, the handler sets true, and the engine receives true.
                m_CheckpointDelegate(out value);
            }
        }
        
        /// <summary>
        ///SolveStatus
        /// </summary>
        public void SolveStatus(string status) {
            // The status text is forwarded as given, null or empty included, and only a sink built
            // by add_SolveStatus has a delegate here.
            if ((m_SolveStatusDelegate != null)) {
                m_SolveStatusDelegate(status);
            }
        }
        
        /// <summary>
        ///_PinPointEvents_SinkHelper
        /// </summary>
        internal _PinPointEvents_SinkHelper() {
            // A zero cookie marks a sink not yet registered; the add method overwrites it with the
            // cookie from Advise. All three delegates start null, so only the one the add method
            // sets can ever fire. The constructor is internal, so only the provider creates sinks.
            m_dwCookie = 0;
            m_ScanProgressDelegate = null;
            m_CheckpointDelegate = null;
            m_SolveStatusDelegate = null;
        }
    }


    /// <summary>
    ///_PinPointEvents_EventProvider 
    /// </summary>
    internal sealed partial class _PinPointEvents_EventProvider : _PinPointEvents_Event, global::System.IDisposable {
        
        /// <summary>
        ///_ConnectionPointContainer
        /// </summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        ///System.Collections.ArrayList
        /// </summary>
        private global::System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        ///_ConnectionPoint
        /// </summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        ///Init
        /// </summary>
        private void Init() {
            // Runs under the caller's lock, and only when no connection point is held. It relies
            // on the constructor having stored a source that is a connection point container.
            global::System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
            System.Guid eventsGuid = default(System.Guid);
            // The event interface identifier is built from its raw sixteen bytes. It must match
            // the event interface the engine declares, or the lookup below fails.
            eventsGuid = new System.Guid(new byte[] { ((byte)(232)), ((byte)(36)), ((byte)(112)), ((byte)(155)), ((byte)(53)), ((byte)(189)), ((byte)(210)), ((byte)(17)), ((byte)(142)), ((byte)(228)), ((byte)(0)), ((byte)(128)), ((byte)(199)), ((byte)(10)), ((byte)(156)), ((byte)(61)) });
            // The identifier is passed by ref, as the interop signature requires. If the engine
            // has no matching connection point, the failing HRESULT surfaces as an exception,
            // m_ConnectionPoint stays null, and the next add tries Init again.
            m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid, out connectionPoint);
            // Storing the point is what lets later adds skip Init while any handler is registered.
            m_ConnectionPoint = ((global::System.Runtime.InteropServices.ComTypes.IConnectionPoint)(connectionPoint));
            // A fresh list is made every time Init runs, which pairs with the last removal setting
            // the list to null.
            m_aEventSinkHelpers = new global::System.Collections.ArrayList();
            return;
        }
        
        /// <summary>
        ///add_ScanProgress
        /// </summary>
        public void add_ScanProgress(_PinPointEvents_ScanProgressEventHandler handler) {
            // Locks on the provider itself, so adds and removes for all three events run one at a
            // time and never change the list or the connection point concurrently.
            global::System.Threading.Monitor.Enter(this);
            try {
                // A null connection point means no handler is registered, either on first use or
                // after the last removal released it, so the lookup is done again.
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                _PinPointEvents_SinkHelper sinkHelper = default(_PinPointEvents_SinkHelper);
                // One sink per handler and per Advise. Adding the same delegate twice makes two
                // sinks, and the delegate is then called twice for each event.
                sinkHelper = new _PinPointEvents_SinkHelper();
                int cookie = default(int);
                // Advise hands the sink to the engine as its event interface and returns a cookie
                // naming this registration. If Advise throws, the sink never reaches the list and
                // the finally block still releases the lock.
                m_ConnectionPoint.Advise(((object)(sinkHelper)), out cookie);
                // The cookie is kept on the sink so removal can Unadvise exactly this
                // registration.
                sinkHelper.m_dwCookie = cookie;
                // The delegate is set only after Advise returns, so an event raised in between
                // finds a null field and is skipped.
                sinkHelper.m_ScanProgressDelegate = handler;
                // The list is the only record of live sinks and their cookies, and the remove
                // methods search nothing else.
                m_aEventSinkHelpers.Add(((object)(sinkHelper)));
            }
            finally {
                // The finally block frees the lock even when Init, Advise or the list add throws,
                // so one failed add does not block later calls.
                global::System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///remove_ScanProgress
        /// </summary>
        public void remove_ScanProgress(_PinPointEvents_ScanProgressEventHandler handler) {
            // Removes at most one sink, the first whose scan-progress delegate equals the handler.
            // Sinks made for the other two events never match, because their field here is null.
            global::System.Threading.Monitor.Enter(this);
            try {
                // A null list means Init never ran or the last handler was already removed, so
                // there is nothing to do. Removing a handler that was never added also leaves
                // everything unchanged.
                if ((m_aEventSinkHelpers != null)) {
                    int count = default(int);
                    // count is read once, before anything is removed. The loop exits right after
                    // any RemoveAt, so the list is never indexed past its shrunken end.
                    count = m_aEventSinkHelpers.Count;
                    int index = default(int);
                    index = 0;
                    if ((0 < count)) {
                        do  {
                            _PinPointEvents_SinkHelper sinkHelper = default(_PinPointEvents_SinkHelper);
                            // For reference types GetObjectValue returns the same object. The cast
                            // holds because only the add methods put entries in this list, and
                            // they only add sink helpers.
                            sinkHelper = ((_PinPointEvents_SinkHelper)(global::System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(m_aEventSinkHelpers[index])));
                            // Delegate equality compares target and method, so a delegate created
                            // again from the same instance and method still matches the one
                            // stored.
                            if (((sinkHelper.m_ScanProgressDelegate != null) 
                                        && sinkHelper.m_ScanProgressDelegate.Equals(handler))) {
                                // The sink leaves the list before Unadvise. If Unadvise throws,
                                // the entry is already gone, and the exception passes out after
                                // the lock is released.
                                m_aEventSinkHelpers.RemoveAt(index);
                                // Unadvise with the cookie saved at add time stops the engine from
                                // calling this sink.
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // count is the size before removal, so a value above 1 means other
                                // sinks remain and the connection point must stay. Example: with
                                // three sinks, removing one sees count 3 and breaks, leaving two.
                                if ((count > 1)) {
                                    break;
                                }
                                // With count 1 the list is now empty, so the runtime wrapper for
                                // the connection point is released. The container from the
                                // constructor is kept for the next Init.
                                global::System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                // Clearing this field is the signal the next add tests to know it
                                // must call Init again.
                                m_ConnectionPoint = null;
                                // Nulling the list makes later removes return at once, and Init
                                // builds a new list on the next add.
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            // No match at this index; the loop moves on until all count entries
                            // have been checked, and if none match nothing changes.
                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
            finally {
                global::System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///add_Checkpoint
        /// </summary>
        public void add_Checkpoint(_PinPointEvents_CheckpointEventHandler handler) {
            // Same steps as the scan-progress add, on the same lock, connection point and list;
            // only the delegate field the new sink carries differs.
            global::System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                _PinPointEvents_SinkHelper sinkHelper = default(_PinPointEvents_SinkHelper);
                sinkHelper = new _PinPointEvents_SinkHelper();
                int cookie = default(int);
                // Each checkpoint handler gets its own registration, so the engine calls
                // Checkpoint once per registered handler.
                m_ConnectionPoint.Advise(((object)(sinkHelper)), out cookie);
                sinkHelper.m_dwCookie = cookie;
                // The handler goes into the checkpoint slot only, so this sink ignores progress
                // and status calls.
                sinkHelper.m_CheckpointDelegate = handler;
                m_aEventSinkHelpers.Add(((object)(sinkHelper)));
            }
            finally {
                global::System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///remove_Checkpoint
        /// </summary>
        public void remove_Checkpoint(_PinPointEvents_CheckpointEventHandler handler) {
            // Matches only sinks created by add_Checkpoint, since every other sink holds null in
            // the checkpoint slot.
            global::System.Threading.Monitor.Enter(this);
            try {
                if ((m_aEventSinkHelpers != null)) {
                    int count = default(int);
                    // The list is shared by all three events, so this count includes scan-progress
                    // and status sinks as well.
                    count = m_aEventSinkHelpers.Count;
                    int index = default(int);
                    index = 0;
                    if ((0 < count)) {
                        do  {
                            _PinPointEvents_SinkHelper sinkHelper = default(_PinPointEvents_SinkHelper);
                            sinkHelper = ((_PinPointEvents_SinkHelper)(global::System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(m_aEventSinkHelpers[index])));
                            if (((sinkHelper.m_CheckpointDelegate != null) 
                                        && sinkHelper.m_CheckpointDelegate.Equals(handler))) {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // Because count covers every event, removing the last checkpoint
                                // handler keeps the connection point while any scan-progress or
                                // status handler is still registered.
                                if ((count > 1)) {
                                    break;
                                }
                                // Reached only when the removed sink was the sole entry of any
                                // kind in the list.
                                global::System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
            finally {
                global::System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///add_SolveStatus
        /// </summary>
        public void add_SolveStatus(_PinPointEvents_SolveStatusEventHandler handler) {
            // Same add sequence as the other two events, sharing their lock, connection point and
            // list.
            global::System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                _PinPointEvents_SinkHelper sinkHelper = default(_PinPointEvents_SinkHelper);
                sinkHelper = new _PinPointEvents_SinkHelper();
                int cookie = default(int);
                m_ConnectionPoint.Advise(((object)(sinkHelper)), out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Only the status slot is filled, so this sink answers SolveStatus calls and
                // ignores the others.
                sinkHelper.m_SolveStatusDelegate = handler;
                m_aEventSinkHelpers.Add(((object)(sinkHelper)));
            }
            finally {
                global::System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///remove_SolveStatus
        /// </summary>
        public void remove_SolveStatus(_PinPointEvents_SolveStatusEventHandler handler) {
            // Looks only at the status slot, so a handler registered for another event is never
            // removed here.
            global::System.Threading.Monitor.Enter(this);
            try {
                if ((m_aEventSinkHelpers != null)) {
                    int count = default(int);
                    count = m_aEventSinkHelpers.Count;
                    int index = default(int);
                    index = 0;
                    if ((0 < count)) {
                        do  {
                            _PinPointEvents_SinkHelper sinkHelper = default(_PinPointEvents_SinkHelper);
                            sinkHelper = ((_PinPointEvents_SinkHelper)(global::System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(m_aEventSinkHelpers[index])));
                            if (((sinkHelper.m_SolveStatusDelegate != null) 
                                        && sinkHelper.m_SolveStatusDelegate.Equals(handler))) {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // Tear-down waits until no sink for any of the three events is
                                // left.
                                if ((count > 1)) {
                                    break;
                                }
                                // Releases the wrapper and then clears both fields, so a later
                                // add_SolveStatus or any other add starts again with Init.
                                global::System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
            finally {
                global::System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///_PinPointEvents_EventProvider
        /// </summary>
        public _PinPointEvents_EventProvider(object source) {
            // Casting the source fails at once if it does not expose the connection point
            // container interface. The connection point lookup is put off until the first handler
            // is added.
            m_ConnectionPointContainer = ((global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(source));
        }
        
        /// <summary>
        ///Dispose
        /// </summary>
        public void Dispose() {
            // Runs the Finalize method directly, then suppresses finalization so the garbage
            // collector does not run that cleanup a second time.
            Finalize();
            global::System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    ///CatalogType
    /// </summary>
    [global::System.Runtime.InteropServices.GuidAttribute("9B7024EA-BD35-11D2-8EE4-0080C70A9C3D")]
    public enum CatalogType {
        /// <summary>
        /// The engine receives these integers as they stand, so the values must not be renumbered.
        /// The -1 code sits apart from the zero-based catalog codes, and default(CatalogType) is
        /// ppGuideStar, not ppNone.
        /// </summary>
        ppNone = -1,
        /// <summary>
        /// Code 0 is what an uninitialised CatalogType field or variable holds.
        /// </summary>
        ppGuideStar = 0,
        ppUSNO_SA = 1,
        ppUSNO_ACT = 2,
        ppGSC_ACT = 3,
        ppTycho2 = 4,
        ppUSNO_A = 5,
        ppUCAC2 = 6,
        ppUSNO_B = 7,
        ppUSNO_B_NET = 8,
        ppNOMAD_NET = 9,
        ppUCAC3 = 10,
        ppUCAC4 = 11,
        /// <summary>
        /// The codes run without gaps from 0 to 12, and a new catalog has to take whatever code the
        /// engine assigns rather than the next free number here.
        /// </summary>
        ppATLAS = 12,
    }

    /// <summary>
    ///CentroidType
    /// </summary>
    [global::System.Runtime.InteropServices.GuidAttribute("9B7024F0-BD35-11D2-8EE4-0080C70A9C3D")]
    public enum CentroidType {
        /// <summary>
        /// Codes start at zero with no sentinel, so a default-initialised CentroidType already
        /// means ppAperture.
        /// </summary>
        ppAperture = 0,
        ppBox = 1,
        ppPSF = 2,
    }

    /// <summary>
    ///FilterBand 
    /// </summary>
    [global::System.Runtime.InteropServices.GuidAttribute("9B7024EE-BD35-11D2-8EE4-0080C70A9C3D")]
    public enum FilterBand {
        /// <summary>
        /// The codes leave band order after ppIBand: ppCBand and ppUnknown sit at 5 and 6, before
        /// ppJBand, ppHBand and ppKBand at 7 to 9. A numeric test such as "greater than ppIBand"
        /// therefore takes in all five.
        /// </summary>
        ppUBand = 0,
        ppBBand = 1,
        ppVBand = 2,
        ppRBand = 3,
        ppIBand = 4,
        ppCBand = 5,
        /// <summary>
        /// ppUnknown is an ordinary value in the middle of the range, not a negative sentinel.
        /// default(FilterBand) is ppUBand, not ppUnknown.
        /// </summary>
        ppUnknown = 6,
        /// <summary>
        /// These three codes follow ppUnknown, so code that treats 6 as the top of the range misses
        /// them.
        /// </summary>
        ppJBand = 7,
        ppHBand = 8,
        ppKBand = 9,
    }

    /// <summary>
    ///IPlate
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.GuidAttribute("9B7024E2-BD35-11D2-8EE4-0080C70A9C3D")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    public interface IPlate {
        
        /// <summary>
        ///AttachFITS
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(17)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool AttachFITS(
        [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
        string FileName);
        
        /// <summary>
        ///FindImageStars 
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(18)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool FindImageStars();
        
        /// <summary>
        ///FindCatalogStars 
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(19)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool FindCatalogStars();
        
        /// <summary>
        ///Solve
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(20)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool Solve();
        
        /// <summary>
        ///UpdateFITS
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(21)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool UpdateFITS();
        
        /// <summary>
        ///WriteHistory
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(22)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool WriteHistory(
        [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
        string Text);
        
        /// <summary>
        ///WriteComment 
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(23)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool WriteComment(
        [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
        string Text);
        
        /// <summary>
        ///DetachFITS 
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(24)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool DetachFITS();
        
        /// <summary>
        ///ReadFITSValue
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(50)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ReadFITSValue(
        [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
        string Keyword);
        
        /// <summary>
        ///XyToSky
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(56)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool XyToSky(
        [global::System.Runtime.InteropServices.InAttribute()] double X, 
        [global::System.Runtime.InteropServices.InAttribute()] double Y);
        
        /// <summary>
        ///SkyToXy
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(57)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool SkyToXy(
        [global::System.Runtime.InteropServices.InAttribute()] double RightAscension, 
        [global::System.Runtime.InteropServices.InAttribute()] double Declination);
        
        /// <summary>
        ///WriteFITSString
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(59)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool WriteFITSString(
        [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
        string Keyword, 
        [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
        string Value);
        
        /// <summary>
        ///Blur
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(61)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool Blur();
        
        /// <summary>
        ///ConvolveLoG
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(62)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool ConvolveLoG(
        [global::System.Runtime.InteropServices.InAttribute()] double FWHM);
        
        /// <summary>
        ///ConvolveGaussian
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(63)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool ConvolveGaussian(
        [global::System.Runtime.InteropServices.InAttribute()] double FWHM);
        
        /// <summary>
        ///WriteFITS
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(65)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool WriteFITS(
        [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
        string FileName);
        
        /// <summary>
        ///NewPlateStars
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(70)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        PinPoint.PlateStars NewPlateStars();
        
        /// <summary>
        ///NewPlateDIB
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(75)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        PinPoint.PlateDIB NewPlateDIB();
        
        /// <summary>
        ///MeasureFlux 
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(80)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double MeasureFlux(
        [global::System.Runtime.InteropServices.InAttribute()] short X, 
        [global::System.Runtime.InteropServices.InAttribute()] short Y, 
        [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OptionalAttribute()] [global::System.Runtime.InteropServices.DefaultParameterValue(-1D)] double InnerAperture, 
        [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OptionalAttribute()] [global::System.Runtime.InteropServices.DefaultParameterValue(-1D)] double OuterAperture);
        
        /// <summary>
        ///DeleteFITSKey
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(83)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool DeleteFITSKey(
        [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
        string Keyword);
        
        /// <summary>
        ///WriteFITSDouble
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(84)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool WriteFITSDouble(
        [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
        string Keyword, 
        [global::System.Runtime.InteropServices.InAttribute()] double Value, 
        [global::System.Runtime.InteropServices.InAttribute()] short Decimals);
        
        /// <summary>
        ///AttachNoImage
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(90)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool AttachNoImage(
        [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
        string FileName);
        
        /// <summary>
        ///LocalBackgroundMean 
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(101)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        double get_LocalBackgroundMean(
        [global::System.Runtime.InteropServices.InAttribute()] short X, 
        [global::System.Runtime.InteropServices.InAttribute()] short Y);
        
        /// <summary>
        ///LocalBackgroundSigma
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(102)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        double get_LocalBackgroundSigma(
        [global::System.Runtime.InteropServices.InAttribute()] short X, 
        [global::System.Runtime.InteropServices.InAttribute()] short Y);
        
        /// <summary>
        ///SynthesizeStarfield
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(108)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SynthesizeStarfield(
        [global::System.Runtime.InteropServices.InAttribute()] double FWHM, 
        [global::System.Runtime.InteropServices.InAttribute()] double LimitingMagnitude, 
        [global::System.Runtime.InteropServices.InAttribute()] double LMFlux, 
        [global::System.Runtime.InteropServices.InAttribute()] double LMExposureInterval);
        
        /// <summary>
        ///SolveAllSky 
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(114)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool SolveAllSky();
        
        /// <summary>
        ///RemoveWCS
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(117)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool RemoveWCS();
        
        /// <summary>
        ///RemoveHotPixels 
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(118)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool RemoveHotPixels(
        [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OptionalAttribute()] [global::System.Runtime.InteropServices.DefaultParameterValueAttribute(0.10000000149011612D)] double Threshold);
    }

    /// <summary>
    ///IPlateDIB
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.GuidAttribute("9B7024EF-BD35-11D2-8EE4-0080C70A9C3D")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    public interface IPlateDIB {
        
        /// <summary>
        ///Create
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Create(
        [global::System.Runtime.InteropServices.InAttribute()] double ScaleX, 
        [global::System.Runtime.InteropServices.InAttribute()] double ScaleY, 
        [global::System.Runtime.InteropServices.InAttribute()] double Rotation, 
        [global::System.Runtime.InteropServices.InAttribute()] bool VFlip);
        
        /// <summary>
        ///PaintPicture 
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PaintPicture(
        [global::System.Runtime.InteropServices.InAttribute()] int hDC);
        
        /// <summary>
        ///WorldToDIB
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool WorldToDIB(
        [global::System.Runtime.InteropServices.InAttribute()] double X, 
        [global::System.Runtime.InteropServices.InAttribute()] double Y);
        
        /// <summary>
        ///DIBToWorld 
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool DIBToWorld(
        [global::System.Runtime.InteropServices.InAttribute()] double X, 
        [global::System.Runtime.InteropServices.InAttribute()] double Y);
        
        /// <summary>
        ///Render
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Render(
        [global::System.Runtime.InteropServices.InAttribute()] int MaxVal, 
        [global::System.Runtime.InteropServices.InAttribute()] int MinVal);
        
        /// <summary>
        ///SetColorLookupTable
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetColorLookupTable(
        [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] 
        object Colors);
    }

    /// <summary>
    ///IPlateStar 
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.GuidAttribute("9B7024E6-BD35-11D2-8EE4-0080C70A9C3D")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    public interface IPlateStar {
        
        /// <summary>
        ///MakeMPC 
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(15)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string MakeMPC(
        [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] 
        object Designation, 
        [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
        string ObservatoryCode, 
        [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OptionalAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.InteropServices.DefaultParameterValueAttribute(" ")] 
        string PublishableNote, 
        [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OptionalAttribute()] [global::System.Runtime.InteropServices.DefaultParameterValueAttribute(false)] bool DiscoveryAsterisk, 
        [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OptionalAttribute()] [global::System.Runtime.InteropServices.DefaultParameterValueAttribute(false)] bool HighPrecision);
    }

    /// <summary>
    ///IPlateStars 
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.GuidAttribute("9B7024E4-BD35-11D2-8EE4-0080C70A9C3D")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    public interface IPlateStars : System.Collections.IEnumerable {
        
        /// <summary>
        ///NearestStar
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        PinPoint.PlateStar NearestStar(
        [global::System.Runtime.InteropServices.InAttribute()] double RightAscension, 
        [global::System.Runtime.InteropServices.InAttribute()] double Declination);
        
        /// <summary>
        ///Sort 
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Sort(
        [global::System.Runtime.InteropServices.InAttribute()] PinPoint.SortOrder Order, 
        [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OptionalAttribute()] [global::System.Runtime.InteropServices.DefaultParameterValueAttribute(PinPoint.SortDirection.ppSortAscending)] PinPoint.SortDirection Direction, 
        [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OptionalAttribute()] [global::System.Runtime.InteropServices.DefaultParameterValueAttribute(0D)] double RightAscension, 
        [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OptionalAttribute()] [global::System.Runtime.InteropServices.DefaultParameterValueAttribute(0D)] double Declination);
        
        /// <summary>
        ///NearestDistance
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double NearestDistance(
        [global::System.Runtime.InteropServices.InAttribute()] double RightAscension, 
        [global::System.Runtime.InteropServices.InAttribute()] double Declination);
        
        /// <summary>
        ///Add
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Add(
        [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] 
        object Star);
        
        /// <summary>
        ///GetEnumerator
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(-4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(1)))]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, " +
            "CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50" +
            "a3a")]
        System.Collections.IEnumerator GetEnumerator();
    }
}
