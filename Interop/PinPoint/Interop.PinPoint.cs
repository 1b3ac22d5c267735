/*
 * Declares .NET bindings for a COM plate library so managed code can drive it without a separate
 * interop assembly. The ComImport classes create the COM objects, and each extern member with
 * InternalCall sends its call to the COM server instead of running managed code. Plate is the
 * entry point, and its NewPlateStars and NewPlateDIB return further COM objects. The enums supply
 * numeric arguments, and _PinPointEvents plus the three delegates describe the callbacks the plate
 * object raises.
 */
namespace PinPoint
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The ComSourceInterfaces string is a null-separated list of event interface names ending in a
    /// double null, which lets the runtime connect handlers to _PinPointEvents. FCanCreate means
    /// `new PlateClass()` creates the COM object through its class GUID.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("PinPoint._PinPointEvents\0\0"), Guid("9B7024E3-BD35-11D2-8EE4-0080C70A9C3D"), TypeLibType(TypeLibTypeFlags.FCanCreate), ComImport]
    public class PlateClass : IPlate, Plate, _PinPointEvents_Event
    {
        /// <summary>
        /// Each DispId must equal the dispatch ID in the server's type library. Changing one sends
        /// the call to a different member or makes it fail. The order of attributes inside the
        /// brackets has no effect.
        /// </summary>
        [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool AttachFITS([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x5a)]
        public virtual extern bool AttachNoImage([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3d)]
        public virtual extern bool Blur();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3f)]
        public virtual extern bool ConvolveGaussian([In] double FWHM);
        [DispId(0x3e), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool ConvolveLoG([In] double FWHM);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x53)]
        public virtual extern bool DeleteFITSKey([In, MarshalAs(UnmanagedType.BStr)] string Keyword);
        [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool DetachFITS();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)]
        public virtual extern bool FindCatalogStars();
        [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool FindImageStars();
        /// <summary>
        /// X and Y are shorts, so pixel positions must fit in the range -32768 to 32767. An omitted
        /// aperture is sent as -1.0; the call never leaves it out.
        /// </summary>
        [DispId(80), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double MeasureFlux([In] short X, [In] short Y, [In] double InnerAperture = -1.0, [In] double OuterAperture = -1.0);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(70)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PlateStars NewPlateStars();
        /// <summary>
        /// This returns a COM interface pointer wrapped as PlateDIB rather than a managed object,
        /// and the result is typed through that interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4b)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PlateDIB NewPlateDIB();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x32)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ReadFITSValue([In, MarshalAs(UnmanagedType.BStr)] string Keyword);
        /// <summary>
        /// SpecialName with a get_ prefix marks a raw accessor for an indexed property that takes X
        /// and Y. C# cannot declare such a property, so callers invoke this method directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x65)]
        public virtual extern double get_LocalBackgroundMean([In] short X, [In] short Y);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x66)]
        public virtual extern double get_LocalBackgroundSigma([In] short X, [In] short Y);
        /// <summary>
        /// The default value is the single-precision value nearest 0.1, widened to double. That is
        /// why it shows as 0.10000000149011612 rather than 0.1.
        /// </summary>
        [DispId(0x76), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool RemoveHotPixels([In] double Threshold = 0.10000000149011612);
        [DispId(0x75), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool RemoveWCS();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
        public virtual extern bool Solve();
        [DispId(0x72), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SolveAllSky();
        [DispId(0x6c), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SynthesizeStarfield([In] double FWHM, [In] double LimitingMagnitude, [In] double LMFlux, [In] double LMExposureInterval);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)]
        public virtual extern bool UpdateFITS();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)]
        public virtual extern bool WriteComment([In, MarshalAs(UnmanagedType.BStr)] string Text);
        [DispId(0x41), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool WriteFITS([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(0x54), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool WriteFITSDouble([In, MarshalAs(UnmanagedType.BStr)] string Keyword, [In] double Value, [In] short Decimals);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3b)]
        public virtual extern bool WriteFITSString([In, MarshalAs(UnmanagedType.BStr)] string Keyword, [In, MarshalAs(UnmanagedType.BStr)] string Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)]
        public virtual extern bool WriteHistory([In, MarshalAs(UnmanagedType.BStr)] string Text);
        /// <summary>
        /// This method and XyToSky return only a bool. No converted coordinates come back through
        /// either signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x39)]
        public virtual extern bool SkyToXy([In] double RightAscension, [In] double Declination);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)]
        public virtual extern bool XyToSky([In] double X, [In] double Y);
    }

    /// <summary>
    /// Like the other ComImport classes, this one has no managed body. Every member forwards to the
    /// COM object created from this GUID.
    /// </summary>
    [Guid("9B7024E9-BD35-11D2-8EE4-0080C70A9C3D"), ComImport, ClassInterface(ClassInterfaceType.None)]
    public class PlateDIBClass : IPlateDIB, PlateDIB
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern void Create([In] double ScaleX, [In] double ScaleY, [In] double Rotation, [In] bool VFlip);
        /// <summary>
        /// The device context handle travels as a 32-bit int.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PaintPicture([In] int hDC);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern bool WorldToDIB([In] double X, [In] double Y);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool DIBToWorld([In] double X, [In] double Y);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Render([In] int MaxVal, [In] int MinVal);
        /// <summary>
        /// UnmanagedType.Struct marshals the managed object as a VARIANT, so the color table is
        /// passed in whatever form a VARIANT can hold.
        /// </summary>
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetColorLookupTable([In, MarshalAs(UnmanagedType.Struct)] object Colors);
    }

    [ClassInterface(ClassInterfaceType.None), Guid("9B7024E7-BD35-11D2-8EE4-0080C70A9C3D"), ComImport]
    public class PlateStarClass : IPlateStar, PlateStar
    {
        /// <summary>
        /// Designation is also marshaled as a VARIANT. A caller who omits the note sends a single
        /// space, and a caller who omits the two flags sends false for each.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string MakeMPC([In, MarshalAs(UnmanagedType.Struct)] object Designation, [In, MarshalAs(UnmanagedType.BStr)] string ObservatoryCode, [In, MarshalAs(UnmanagedType.BStr)] string PublishableNote = " ", [In] bool DiscoveryAsterisk = false, [In] bool HighPrecision = false);
    }

    /// <summary>
    /// Because this class implements IEnumerable, managed code can run foreach over the star
    /// collection through the GetEnumerator binding below.
    /// </summary>
    [Guid("9B7024E5-BD35-11D2-8EE4-0080C70A9C3D"), ClassInterface(ClassInterfaceType.None), ComImport]
    public class PlateStarsClass : IPlateStars, PlateStars, IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern double NearestDistance([In] double RightAscension, [In] double Declination);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PlateStar NearestStar([In] double RightAscension, [In] double Declination);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.IDispatch)] object Star);
        /// <summary>
        /// DispId -4 is the standard COM new-enumerator ID. The custom marshaler wraps the returned
        /// COM enumerator as an IEnumerator. FRestricted hides the member from type-library
        /// browsers but still lets it be called.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        /// <summary>
        /// If Direction, RightAscension or Declination is omitted, the call sends ascending order
        /// and 0.0 for both coordinates.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Sort([In] SortOrder Order, [In] SortDirection Direction = SortDirection.ppSortAscending, [In] double RightAscension = 0.0, [In] double Declination = 0.0);
    }

    /// <summary>
    /// The members take implicit values 0 through 8 in declaration order. Those numbers are what
    /// cross to COM, so reordering or inserting members changes which projection a stored value
    /// means.
    /// </summary>
    [Guid("9B7024ED-BD35-11D2-8EE4-0080C70A9C3D")]
    public enum ProjectionType
    {
        ppSIN, ppTAN, ppARC, ppNCP, ppGLS, ppMER, ppAIT, ppDSS, ppCAR
    }

    /// <summary>
    /// ppSortAscending is 0 and ppSortDescending is 1. Sort uses ppSortAscending as its default.
    /// </summary>
    [Guid("9B7024EB-BD35-11D2-8EE4-0080C70A9C3D")]
    public enum SortDirection
    {
        ppSortAscending, ppSortDescending
    }

    /// <summary>
    /// The numeric values 0 through 6 follow declaration order and are sent to Sort as is, so the
    /// order must stay fixed.
    /// </summary>
    [Guid("9B7024EC-BD35-11D2-8EE4-0080C70A9C3D")]
    public enum SortOrder
    {
        ppSortByRawFlux, ppSortByRightAscension, ppSortByDeclination, ppSortByDistance, ppSortByX, ppSortByY, ppSortByMagnitude
    }

    /// <summary>
    /// This is a dispatch-only outgoing interface: the server calls these members on the client.
    /// The PreserveSig flags below turn off HRESULT-to-exception translation for those calls.
    /// </summary>
    [Guid("9B7024E8-BD35-11D2-8EE4-0080C70A9C3D"), ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _PinPointEvents
    {
        /// <summary>
        /// The handler reports through the out flag whether work may go on. Like every out
        /// parameter, it must be assigned before the handler returns.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Checkpoint([Out] out bool Continue);
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ScanProgress([In] short PercentComplete);
        [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SolveStatus([In, MarshalAs(UnmanagedType.BStr)] string StatusMessage);
    }

    /// <summary>
    /// These delegates mirror the three event methods, one for each. ComVisible(false) keeps them
    /// out of COM while managed code uses them as handler types.
    /// </summary>
    [ComVisible(false)]
    public delegate void _PinPointEvents_CheckpointEventHandler([Out] out bool Continue);

    [ComVisible(false)]
    public delegate void _PinPointEvents_ScanProgressEventHandler([In] short PercentComplete);

    [ComVisible(false)]
    public delegate void _PinPointEvents_SolveStatusEventHandler([In, MarshalAs(UnmanagedType.BStr)] string StatusMessage);
}
