/*
 * Declares a control's COM dispatch event interface, along with a .NET event interface and
 * delegates that expose the same five callbacks as ordinary events. The event source calls the
 * sink through IDispatch by dispatch ID. Each .NET event has a delegate whose parameter list
 * matches its sink method.
 */
namespace PixTwixLib {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The COM side calls these methods through IDispatch.Invoke using the DispId values below. The
    /// DispId, not the method name, decides which method runs, so changing one breaks the mapping.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("48A0A394-2F67-403A-A52F-83134C6583E1")]
    [ComImport()]
    public interface IPixTwixEvents {
        
        /// <summary>
        /// All three arguments are passed by reference in both directions, so values a handler
        /// writes into them go back to the caller.
        /// </summary>
        [DispId(1)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnCanResize([In][Out]ref int newWidth, [In][Out]ref int newHeight, [In][Out]ref bool Resize);
        
        [DispId(2)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnClick();
        
        /// <summary>
        /// All four bounds are passed by reference in both directions, so a handler may read and
        /// overwrite each of them.
        /// </summary>
        [DispId(3)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnConstrainedResize([In][Out]ref int MinWidth, [In][Out]ref int MinHeight, [In][Out]ref int MaxWidth, [In][Out]ref int MaxHeight);
        
        [DispId(7)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnDblClick();
        
        [DispId(16)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnResize();
    }
    
    /// <summary>
    /// The runtime routes adding and removing these events through the named provider type.
    /// Subscribers therefore use plain .NET events instead of implementing the sink interface.
    /// </summary>
    [ComEventInterface(typeof(IPixTwixEvents), typeof(IPixTwixEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface IPixTwixEvents_Event {
        
        event IPixTwixEvents_OnCanResizeEventHandler OnCanResize;
        
        event IPixTwixEvents_OnClickEventHandler OnClick;
        
        event IPixTwixEvents_OnConstrainedResizeEventHandler OnConstrainedResize;
        
        event IPixTwixEvents_OnDblClickEventHandler OnDblClick;
        
        event IPixTwixEvents_OnResizeEventHandler OnResize;
    }
    
    /// <summary>
    /// This parameter list must match OnCanResize in the sink interface, including the by-reference
    /// direction of each argument.
    /// </summary>
    [ComVisible(false)]
    public delegate void IPixTwixEvents_OnCanResizeEventHandler(
        [In] [Out] ref int newWidth,
        [In] [Out] ref int newHeight,
        [In] [Out] ref bool Resize);
    
    [ComVisible(false)]
    public delegate void IPixTwixEvents_OnClickEventHandler();

    [ComVisible(false)]
    public delegate void IPixTwixEvents_OnConstrainedResizeEventHandler(
            [In] [Out] ref int MinWidth,
            [In] [Out] ref int MinHeight,
            [In] [Out] ref int MaxWidth,
            [In] [Out] ref int MaxHeight);

    [ComVisible(false)]
    public delegate void IPixTwixEvents_OnDblClickEventHandler();

    [ComVisible(false)]
    public delegate void IPixTwixEvents_OnResizeEventHandler();
}
