#pragma warning disable 1591

namespace ACP
{
    /// <summary>
    /// Zero is equOther, so a field of this type that was never assigned reads as equOther rather
    /// than as any named epoch.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("35696012-1DA9-4E44-ACCE-65A8C6B7D295")]
    public enum EquatorialCoordinateType
    {
        equOther = 0,
        equLocalTopocentric = 1,
        equJ2000 = 2,
        equJ2050 = 3,
        equB1950 = 4,
    }
    
    
    /// <summary>
    /// new FileDialogClass() creates the COM object registered under the Guid below.
    /// ClassInterfaceType.None means no class interface is generated for it, so late-bound callers
    /// reach it only through the interfaces it lists.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("9D611247-A44A-41F9-9F80-E158BA04F33F")]
    public class FileDialogClass : _FileDialog, FileDialog, IObjectSafetyTLB.IObjectSafety
    {
        
        /// <summary>
        /// Getter and setter share one dispatch ID because COM exposes a read-write property as a
        /// single member with get and put forms. Changing one ID without the other would split the
        /// property into two members.
        /// </summary>
        public virtual extern bool Abortable
        {
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1745027083)]
            get;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1745027083)]
            set;
        }
        
        /// <summary>
        /// Returns the bool reported by the COM object. ShowSave below has the same shape under the
        /// next dispatch ID.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809358)]
        public virtual extern bool ShowOpen();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809359)]
        public virtual extern bool ShowSave();
        
        /// <summary>
        /// Part of IObjectSafety and carries no DispId. Results come back through the two ref ints,
        /// so callers must pass assignable variables, and riid is declared as an int here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetInterfaceSafetyOptions([System.Runtime.InteropServices.InAttribute()] int riid, [System.Runtime.InteropServices.InAttribute()] ref int pdwSupportedOptions, [System.Runtime.InteropServices.InAttribute()] ref int pdwEnabledOptions);
        
        /// <summary>
        /// dwOptionsSetMask picks which option bits to change and dwEnabledOptions gives their new
        /// values. Bits outside the mask are left alone.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetInterfaceSafetyOptions([System.Runtime.InteropServices.InAttribute()] int riid, [System.Runtime.InteropServices.InAttribute()] int dwOptionsSetMask, [System.Runtime.InteropServices.InAttribute()] int dwEnabledOptions);
    }
    
    
    /// <summary>
    /// Members are not declared in numeric order: fdFileNameCodes has the lowest value, 12288, and
    /// the other three take 12289 to 12291. A switch or lookup must go by value, not by position.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("1EB83887-852D-4F87-B4F4-4D38299B2D0B")]
    public enum FileDialogExtendedError
    {
        fdBufferTooSmall = 12291,
        fdFileNameCodes = 12288,
        fdInvalidFileName = 12290,
        fdSubClassFailure = 12289,
    }
    
    
    /// <summary>
    /// Every member is a distinct power of two, so values combine with bitwise OR and are tested
    /// with AND; for example fdOverwritePrompt | fdPathMustExist is 2 + 2048 = 2050. The enum lacks
    /// [Flags], so ToString on a combination prints the number rather than member names.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("A8513946-B039-4088-A0D4-035559667388")]
    public enum FileDialogFlags
    {
        fdReadOnly = 1,
        fdOverwritePrompt = 2,
        fdHideReadOnly = 4,
        fdNoChangeDir = 8,
        fdAllowMultiSelect = 512,
        fdExtensionDifferent = 1024,
        fdPathMustExist = 2048,
        fdFileMustExist = 4096,
        fdCreatePrompt = 8192,
        fdNoReadOnlyReturn = 32768,
        fdNoTestFileCreate = 65536,
        fdNoNetworkButton = 131072,
        /// <summary>
        /// Values jump from 131072 to 1048576, so the two bits in between have no member here.
        /// </summary>
        fdNoDereferenceLinks = 1048576,
    }
    
    
    /// <summary>
    /// Zero defers to the system setting and Sunday is 1. Converting from System.DayOfWeek, where
    /// Sunday is 0, therefore needs +1: DayOfWeek.Wednesday (3) maps to fmtWednesday (4).
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("CD8E7242-1B0B-4FD6-856B-5A2B39BEDDB4")]
    public enum FirstDayOfWeek
    {
        fmtUseSystemDayOfWeek = 0,
        fmtSunday = 1,
        fmtMonday = 2,
        fmtTuesday = 3,
        fmtWednesday = 4,
        fmtThursday = 5,
        fmtFriday = 6,
        fmtSaturday = 7,
    }
    
    
    /// <summary>
    /// As with FirstDayOfWeek, 0 means use the system setting, and it is also the value an
    /// unassigned field holds.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("0E4B96D5-DDB9-431D-93E7-1FE7954B49E6")]
    public enum FirstWeekOfYear
    {
        fmtUseSystem = 0,
        fmtFirstJan1 = 1,
        fmtFirstFourDays = 2,
        fmtFirstFullWeek = 3,
    }
    
    
    /// <summary>
    /// Passed to TelescopeClass.PulseGuide as its integer value, 0 to 3: the north and south pair
    /// first, then east and west.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("DB3AD5BF-7E93-49C7-9266-86CCBE10D4CC")]
    public enum GuideDirections
    {
        guideNorth = 0,
        guideSouth = 1,
        guideEast = 2,
        guideWest = 3,
    }
    
    
    /// <summary>
    /// Three members numbered 0 to 2; gstExternal is 0 and so is what a zero-initialized field
    /// holds.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("5874AE9E-F7B7-4EDE-997C-E8E7C1EB0BE4")]
    public enum GuideSensorTypes
    {
        gstExternal = 0,
        gstInternal = 1,
        gstOffAxis = 2,
    }
    
    
    /// <summary>
    /// Numbering starts at 1, so default(Icons) is 0, which is not a named value, and
    /// Enum.IsDefined returns false for it.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("4083652B-1608-4920-A285-69B63F19C808")]
    public enum Icons
    {
        consIconInfo = 1,
        consIconQuestion = 2,
        consIconWarning = 3,
        consIconError = 4,
        consIconOK = 5,
    }
    
    
    /// <summary>
    /// Lists neither TypeLibType nor IObjectSafety, only the two lock interfaces. Creation with new
    /// still goes through the Guid below, as with the other classes.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("40EC23DF-6E52-42DA-9869-1A1E0607A3C8")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class LockClass : _Lock, Lock
    {
        
        /// <summary>
        /// The session is passed by ref with In and Out marshaling as an interface pointer. The COM
        /// side receives the caller's reference and can hand back a different one, so the argument
        /// must be an assignable variable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809348)]
        public virtual extern bool WebLock([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref ASPSession Session);
        
        /// <summary>
        /// Same marshaling as WebLock under the next dispatch ID; the bool result comes from the
        /// COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809349)]
        public virtual extern bool WebUnlock([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref ASPSession Session);
    }
    
    
    /// <summary>
    /// Values run from 1 to 7 with no zero member, so an unassigned field matches no answer.
    /// Compare results against named members rather than assuming a range that starts at 0.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("774A6AC3-AE30-44F3-ADDD-E57DA07C58D0")]
    public enum MessageBoxAnswers
    {
        mbOK = 1,
        mbCancel = 2,
        mbAbort = 3,
        mbRetry = 4,
        mbIgnore = 5,
        mbYes = 6,
        mbNo = 7,
    }
    
    
    /// <summary>
    /// Values fall into groups that are added together, one from each: buttons 0 to 5, icons 16 to
    /// 64, default button 0, 256 or 512, modality 0 or 4096, then single-bit extras. For example,
    /// mbYesNo | mbIconQuestion | mbDefButton2 gives 4 + 32 + 256 = 292.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("4D245940-E5AB-4F7B-95AC-2952BD750238")]
    public enum MessageBoxOptions
    {
        mbOKOnly = 0,
        mbOKCancel = 1,
        mbAbortRetryIgnore = 2,
        mbYesNoCancel = 3,
        mbYesNo = 4,
        mbRetryCancel = 5,
        mbIconStop = 16,
        mbIconQuestion = 32,
        /// <summary>
        /// 48 equals mbIconStop | mbIconQuestion (16 | 32). Icon values are therefore not
        /// independent bits, and combining those two icons yields this one.
        /// </summary>
        mbIconExclamation = 48,
        mbIconInformation = 64,
        /// <summary>
        /// mbOKOnly, mbDefButton1 and mbAbblicationModal are all 0 and so are the same value.
        /// ToString on 0 may return any one of these names.
        /// </summary>
        mbDefButton1 = 0,
        mbDefButton2 = 256,
        mbDefButton3 = 512,
        mbAbblicationModal = 0,
        mbSystemModal = 4096,
        mbNoFocus = 32768,
        mbSetForeground = 65536,
        mbDefaultDesktopOnly = 131072,
    }
    
    /// <summary>
    /// Only two members, and pierEast is 0, so an unassigned PierSide field reads as east.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("19AA55BF-15C6-4037-BA3C-BFB422A7A840")]
    public enum PierSide
    {
        pierEast = 0,
        pierWest = 1,
    }
    
    /// <summary>
    /// Exposes the preferences dialog and horizon lookup of the COM object created from the Guid
    /// below.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("E85D2166-2D22-440D-BE5A-C3E2F5C4AA5A")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class PrefsClass : _Prefs, Prefs
    {
        
        /// <summary>
        /// Panel is a 16-bit short, so an int argument needs an explicit cast; the bool result is
        /// whatever the COM object returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809375)]
        public virtual extern bool PreferencesDialog([System.Runtime.InteropServices.InAttribute()] short Panel);
        
        /// <summary>
        /// Takes an azimuth as a double and returns a double from the COM object. The managed
        /// declaration applies no range check to Azimuth.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809376)]
        public virtual extern double GetHorizon([System.Runtime.InteropServices.InAttribute()] double Azimuth);
    }
    
    /// <summary>
    /// Reads and writes named string values grouped under sub-keys. Most members let SubKey default
    /// to an empty string, while CreateSubKey and DeleteSubKey require it.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("EFA7119D-8B67-45EA-BE1E-21DBAA9224B4")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class ProfileClass : _Profile, Profile, IObjectSafetyTLB.IObjectSafety
    {
        
        /// <summary>
        /// SubKey gets its empty-string default through DefaultParameterValue rather than C#
        /// syntax, and DefaultValue is optional with no declared default. All strings cross as
        /// BSTRs, and the result comes back as one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809345)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.DefaultParameterValue("")] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string SubKey, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string DefaultValue);
        
        /// <summary>
        /// Argument order is Name, Value, SubKey. All three are strings, so swapping Name and Value
        /// compiles without any warning.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809346)]
        public virtual extern void WriteValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Value, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string SubKey = "");
        
        /// <summary>
        /// Returns the scripting runtime's Dictionary interface rather than a .NET collection, so
        /// reading it goes through that COM object's members.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809347)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Scripting.Dictionary Values([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string SubKey = "");
        
        /// <summary>
        /// Name comes first and SubKey defaults to an empty string, matching WriteValue's key
        /// arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809348)]
        public virtual extern void DeleteValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string SubKey = "");
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809349)]
        public virtual extern void CreateSubKey([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string SubKey);
        
        /// <summary>
        /// Also returns a Scripting.Dictionary, for the key named by SubKey; SubKey defaults to an
        /// empty string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809350)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Scripting.Dictionary SubKeys([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string SubKey = "");
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809351)]
        public virtual extern void DeleteSubKey([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string SubKey);
        
        /// <summary>
        /// Same IObjectSafety pair as FileDialogClass, with riid taken as an int rather than a GUID
        /// structure.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetInterfaceSafetyOptions([System.Runtime.InteropServices.InAttribute()] int riid, [System.Runtime.InteropServices.InAttribute()] ref int pdwSupportedOptions, [System.Runtime.InteropServices.InAttribute()] ref int pdwEnabledOptions);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetInterfaceSafetyOptions([System.Runtime.InteropServices.InAttribute()] int riid, [System.Runtime.InteropServices.InAttribute()] int dwOptionsSetMask, [System.Runtime.InteropServices.InAttribute()] int dwEnabledOptions);
    }
    
    /// <summary>
    /// Rotator wrapper, marked creatable, with two motion calls besides IObjectSafety.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("6C3C9301-64C2-433C-B680-E00587042426")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class RotatorClass : _Rotator, Rotator, IObjectSafetyTLB.IObjectSafety
    {
        
        /// <summary>
        /// Takes no arguments and returns nothing, so any failure can only surface as an exception
        /// from the COM call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809354)]
        public virtual extern void Halt();

        /// <summary>
        /// Position is a float, so a double needs an explicit cast and keeps only about seven
        /// significant digits; for example, 123.456789 becomes 123.45679.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809355)]
        public virtual extern void MoveAbsolute([System.Runtime.InteropServices.InAttribute()] float Position);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetInterfaceSafetyOptions([System.Runtime.InteropServices.InAttribute()] int riid, [System.Runtime.InteropServices.InAttribute()] ref int pdwSupportedOptions, [System.Runtime.InteropServices.InAttribute()] ref int pdwEnabledOptions);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetInterfaceSafetyOptions([System.Runtime.InteropServices.InAttribute()] int riid, [System.Runtime.InteropServices.InAttribute()] int dwOptionsSetMask, [System.Runtime.InteropServices.InAttribute()] int dwEnabledOptions);
    }

    /// <summary>
    /// scrComplUnknown is 0 and is therefore the value before any completion state is stored; the
    /// other four run 1 to 4.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("B3B49A73-639B-4210-9A60-E90FFB1C520C")]
    public enum ScriptCompletionStates
    {
        scrComplUnknown = 0,
        scrComplSuccess = 1,
        scrComplError = 2,
        scrComplAbort = 3,
        scrComplWeather = 4,
    }
    
    
    /// <summary>
    /// There is no member for 5. Casting 5 to this type still compiles, but Enum.IsDefined returns
    /// false for it.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("15BD59AF-F087-4198-B682-9E075DF8185A")]
    public enum ShellWindowState
    {
        swHide = 0,
        swNormalFocus = 1,
        swMinimizedFocus = 2,
        swMaximizedFocus = 3,
        swNormalNoFocus = 4,
        swMinimizedNoFocus = 6,
    }
    
    
    /// <summary>
    /// shutterOpen is 0, so a zero-initialized ShutterState field reads as open, and a test for
    /// open on an unassigned field succeeds.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("272DFC42-0B51-4293-96E8-DEB580A37B45")]
    public enum ShutterState
    {
        shutterOpen = 0,
        shutterClosed = 1,
        shutterOpening = 2,
        shutterClosing = 3,
        shutterError = 4,
    }
    
    
    /// <summary>
    /// ptgSearchNone is 0 and is the default; the two search sizes follow as 1 and 2.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("F0337E0F-09F2-47D4-A393-0DE2342A95AD")]
    public enum SpiralSearches
    {
        ptgSearchNone = 0,
        ptgSearch3x3 = 1,
        ptgSearch5x5 = 2,
    }

    /// <summary>
    /// Used by AxisRates, CanMoveAxis and MoveAxis on TelescopeClass, with values 0 to 2 in
    /// declaration order.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("17042A29-D0D3-47F9-96A6-A71920952C44")]
    public enum TelescopeAxes
    {
        axisPrimary = 0,
        axisSecondary = 1,
        axisTertiary = 2,
    }
    
    /// <summary>
    /// The largest wrapper here: properties for refraction, guide rates, pier side and tracking,
    /// plus slew, sync, park, guiding and raw command methods, each forwarded to the COM object.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.Guid("2484D224-B49D-4D70-99A4-C2492D2496BD")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class TelescopeClass : _Telescope, Telescope, IObjectSafetyTLB.IObjectSafety
    {
        
        /// <summary>
        /// Get and set share one dispatch ID, as with every read-write property in this class.
        /// </summary>
        public virtual extern bool DoesRefraction
        {
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1745027096)]
            get;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1745027096)]
            set;
        }
        
        /// <summary>
        /// Declination and right ascension guide rates are separate doubles with adjacent dispatch
        /// IDs, and each is set independently.
        /// </summary>
        public virtual extern double GuideRateDeclination
        {
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1745027091)]
            get;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1745027091)]
            set;
        }
        
        public virtual extern double GuideRateRightAscension
        {
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1745027090)]
            get;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1745027090)]
            set;
        }
        
        /// <summary>
        /// Typed as PierSide, so only 0 and 1 have names. Any other integer cast to PierSide is
        /// still passed through as that integer.
        /// </summary>
        public virtual extern PierSide SideOfPier
        {
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1745027083)]
            get;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1745027083)]
            set;
        }
        
        /// <summary>
        /// A plain bool on the COM object; TrackingRate below is a separate property.
        /// </summary>
        public virtual extern bool Tracking
        {
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1745027075)]
            get;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1745027075)]
            set;
        }
        
        public virtual extern DriveRates TrackingRate
        {
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1745027074)]
            get;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1745027074)]
            set;
        }
        
        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809399)]
        public virtual extern void AbortSlew();
        
        /// <summary>
        /// Returns a Rate interface reference for the given axis, marshaled as an interface
        /// pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809400)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Rate AxisRates([System.Runtime.InteropServices.InAttribute()] TelescopeAxes Axis);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809401)]
        public virtual extern bool CanMoveAxis([System.Runtime.InteropServices.InAttribute()] TelescopeAxes Axis);
        
        /// <summary>
        /// The three Command methods take the same string argument and differ only in what they
        /// return: nothing, a bool, or a BSTR string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809402)]
        public virtual extern void CommandBlind([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Command);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809403)]
        public virtual extern bool CommandBool([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Command);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809404)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string CommandString([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Command);
        
        /// <summary>
        /// Takes right ascension, then declination, and returns a PierSide. Both arguments are
        /// doubles, so a swapped order compiles unnoticed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809405)]
        public virtual extern PierSide DestinationSideOfPier([System.Runtime.InteropServices.InAttribute()] double RightAscension, [System.Runtime.InteropServices.InAttribute()] double Declination);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809406)]
        public virtual extern void FindHome();
        
        /// <summary>
        /// The parameter named Rate shadows the Rate type only inside this signature. The axis
        /// travels as its integer value along with the double.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809407)]
        public virtual extern void MoveAxis([System.Runtime.InteropServices.InAttribute()] TelescopeAxes Axis, [System.Runtime.InteropServices.InAttribute()] double Rate);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809408)]
        public virtual extern void Park();
        
        /// <summary>
        /// Direction travels as its GuideDirections integer, 0 to 3, and Duration as a 32-bit int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809409)]
        public virtual extern void PulseGuide([System.Runtime.InteropServices.InAttribute()] GuideDirections Direction, [System.Runtime.InteropServices.InAttribute()] int Duration);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809410)]
        public virtual extern void SetPark();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809411)]
        public virtual extern void SetupDialog();
        
        /// <summary>
        /// Alt-az methods take Azimuth first and Altitude second. Both are doubles, so swapped
        /// arguments are not caught at compile time.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809412)]
        public virtual extern void SlewToAltAz([System.Runtime.InteropServices.InAttribute()] double Azimuth, [System.Runtime.InteropServices.InAttribute()] double Altitude);
        
        /// <summary>
        /// Same parameters as SlewToAltAz, but a separate COM member with its own dispatch ID.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809413)]
        public virtual extern void SlewToAltAzAsync([System.Runtime.InteropServices.InAttribute()] double Azimuth, [System.Runtime.InteropServices.InAttribute()] double Altitude);
        
        /// <summary>
        /// Coordinate methods take RightAscension first and Declination second, the same order as
        /// DestinationSideOfPier.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809414)]
        public virtual extern void SlewToCoordinates([System.Runtime.InteropServices.InAttribute()] double RightAscension, [System.Runtime.InteropServices.InAttribute()] double Declination);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809415)]
        public virtual extern void SlewToCoordinatesAsync([System.Runtime.InteropServices.InAttribute()] double RightAscension, [System.Runtime.InteropServices.InAttribute()] double Declination);
        
        /// <summary>
        /// Takes no coordinates, so the target it uses is held by the COM object; SyncToTarget
        /// below is likewise argument-free.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809416)]
        public virtual extern void SlewToTarget();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809417)]
        public virtual extern void SlewToTargetAsync();
        
        /// <summary>
        /// Same argument order as SlewToAltAz: Azimuth, then Altitude.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809418)]
        public virtual extern void SyncToAltAz([System.Runtime.InteropServices.InAttribute()] double Azimuth, [System.Runtime.InteropServices.InAttribute()] double Altitude);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809419)]
        public virtual extern void SyncToCoordinates([System.Runtime.InteropServices.InAttribute()] double RightAscension, [System.Runtime.InteropServices.InAttribute()] double Declination);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809420)]
        public virtual extern void SyncToTarget();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809421)]
        public virtual extern void Unpark();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetInterfaceSafetyOptions([System.Runtime.InteropServices.InAttribute()] int riid, [System.Runtime.InteropServices.InAttribute()] ref int pdwSupportedOptions, [System.Runtime.InteropServices.InAttribute()] ref int pdwEnabledOptions);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetInterfaceSafetyOptions([System.Runtime.InteropServices.InAttribute()] int riid, [System.Runtime.InteropServices.InAttribute()] int dwOptionsSetMask, [System.Runtime.InteropServices.InAttribute()] int dwEnabledOptions);
    }
    
    /// <summary>
    /// ComSourceInterfaces names ACP.__Timer as the event source, in the null-separated,
    /// double-null-terminated form that attribute takes. __Timer_Event is the managed interface
    /// through which those events are exposed.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfaces("ACP.__Timer\0\0")]
    [System.Runtime.InteropServices.Guid("15E16FA8-D66C-4104-BF2A-0E93EC694C6E")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class TimerClass : _Timer, Timer, __Timer_Event, IObjectSafetyTLB.IObjectSafety
    {
        
        /// <summary>
        /// An int passed straight to the COM object; the managed declaration has no check that
        /// keeps it positive.
        /// </summary>
        public virtual extern int Interval
        {
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1745027073)]
            get;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1745027073)]
            set;
        }
        
        /// <summary>
        /// Like Interval, get and set share one dispatch ID.
        /// </summary>
        public virtual extern bool Enabled
        {
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1745027072)]
            get;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1745027072)]
            set;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetInterfaceSafetyOptions([System.Runtime.InteropServices.InAttribute()] int riid, [System.Runtime.InteropServices.InAttribute()] ref int pdwSupportedOptions, [System.Runtime.InteropServices.InAttribute()] ref int pdwEnabledOptions);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetInterfaceSafetyOptions([System.Runtime.InteropServices.InAttribute()] int riid, [System.Runtime.InteropServices.InAttribute()] int dwOptionsSetMask, [System.Runtime.InteropServices.InAttribute()] int dwEnabledOptions);
    }
}

#pragma warning restore 1591
