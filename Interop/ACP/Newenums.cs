/*
 * Declares COM interop contracts that let managed code call an external voice component and
 * weather component, and receive a timer's Tick callback. None of the members has a managed body:
 * each is marked InternalCall, so the runtime forwards the call to the underlying COM object. The
 * Guid on each interface must match the registered COM interface, or casts to that interface fail.
 * The DispId values identify members to late-bound callers, so changing either one breaks the
 * binding.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ACP
{
    [Guid("08280BEE-1FD6-4690-AAEA-9DE7EC06A2B2")]
    [TypeLibType(4304)]
    [ComImport]
    public interface _Voice
    {
        /// <summary>
        /// Text is marshalled as a COM BSTR. On this side, the Sync variant below differs only in
        /// its DispId.
        /// </summary>
        [DispId(1610809349)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Speak([MarshalAs(UnmanagedType.BStr), In] string Text);

        [DispId(1610809350)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SpeakSync([MarshalAs(UnmanagedType.BStr), In] string Text);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809351)]
        void SpeakConstellation([MarshalAs(UnmanagedType.BStr), In] string Abbrev);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809352)]
        void SpeakConstellationSync([MarshalAs(UnmanagedType.BStr), In] string Abbrev);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809353)]
        void SpeakDegrees([In] double Degrees);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809354)]
        void SpeakDegreesSync([In] double Degrees);

        [DispId(1610809355)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SpeakHours([In] double Hours);

        [DispId(1610809356)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SpeakHoursSync([In] double Hours);
    }

    [Guid("BD8159C8-D9B0-4462-B1A6-335401923DA4")]
    [TypeLibType(4304)]
    [ComImport]
    public interface _Weather
    {
        /// <summary>
        /// TimeLimitMinutes is a 16-bit short, so a limit above 32767 minutes cannot be passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809363)]
        void DisableUnsafeInterrupts([In] short TimeLimitMinutes);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809364)]
        void EnableUnsafeInterrupts();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809365)]
        void SetupDialog();
    }

    [Guid("2F49E41F-0211-4FD7-B9CC-36EC90C23144")]
    [InterfaceType(2)]
    [TypeLibType(0x1090)]
    [ComImport]
    public interface __Timer
    {
        /// <summary>
        /// PreserveSig stops a failure HRESULT from becoming an exception, and with a void return
        /// that result is discarded.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1)]
        void Tick();
    }
    /// <summary>
    /// Matches Tick's signature, with no arguments and no return value; ComVisible(false) keeps the
    /// delegate out of COM exports.
    /// </summary>
    [ComVisible(false)]
    public delegate void __Timer_TickEventHandler();

}
