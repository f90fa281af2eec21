/*
 * Declares the managed view of a COM ActiveX picture control, so .NET code can create it and call
 * it like an ordinary object. The PixTwix interface joins the method interface with the event
 * interface, and its CoClass attribute makes `new PixTwix()` build a PixTwixClass. PixTwixClass
 * has no fields and no managed bodies: every method and event is extern, and the runtime forwards
 * each call to the COM object activated under the class GUID. All picture, selection and
 * secondary-picture state therefore lives in that native object. Strings cross as BSTRs, and the
 * DispIds must match the component's type library for late-bound callers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace PixTwixLib
{
    /// <summary>
    /// Has no members of its own. It merges IPixTwix and the event interface so that one variable
    /// type exposes both calls and events. Because of the CoClass attribute, `new PixTwix()`
    /// compiles into creating a PixTwixClass.
    /// </summary>
    [ComImport, Guid("1480FCE1-6974-4A8A-952D-C305242960F1"), CoClass(typeof(PixTwixClass))]
    public interface PixTwix : IPixTwix, IPixTwixEvents_Event
    {
    }

    /// <summary>
    /// ComImport with no method bodies means the runtime activates the COM class with this GUID
    /// when the constructor runs, and routes every call to it. If that class is not registered,
    /// construction throws a COMException. ClassInterfaceType.None stops a class interface from
    /// being generated, so callers reach members only through the implemented interfaces. The
    /// ComSourceInterfaces string is a null-separated list ending in a double null; here it names
    /// one outgoing interface, whose connection point the events at the end attach to.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl), Guid("582D9E2E-74A5-438B-A238-D11A76FD80AD"), ComSourceInterfaces("PixTwixLib.IPixTwixEvents\0\0")]
    public class PixTwixClass : IPixTwix, PixTwix, IPixTwixEvents_Event
    {
        /// <summary>
        /// InternalCall with extern tells the runtime to supply the body, and with ComImport that
        /// body is a call into the COM object. Without PreserveSig, a failing HRESULT surfaces as
        /// an exception, and the int seen here is the method's [out, retval] value rather than the
        /// HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public extern virtual int GetColorCount();

        /// <summary>
        /// The delimiter and the result are both marshaled as BSTRs. The delimiter is [In] only, so
        /// nothing the native side does to it is copied back. The returned BSTR is converted to a
        /// managed string and freed by the marshaler, so the caller owns only the string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string GetHistogram([In, MarshalAs(UnmanagedType.BStr)] string delimiter);

        /// <summary>
        /// Takes one packed int instead of separate channels; GetGreen and GetRed below take the
        /// same single value. How the value is split is decided natively, since no managed code
        /// touches it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public extern virtual int GetBlue([In] int colorref);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public extern virtual int GetGreen([In] int colorref);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public extern virtual int GetRed([In] int colorref);

        /// <summary>
        /// Read from the native picture on every call; nothing is cached on the managed side, so
        /// any earlier value can be out of date after an operation that changes the picture.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public extern virtual int GetPictureHeight();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public extern virtual int GetPictureWidth();

        /// <summary>
        /// Follows the same BSTR-in, BSTR-out shape as GetHistogram, with the caller supplying the
        /// delimiter string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string GetSelectionBoundingRectangle([In, MarshalAs(UnmanagedType.BStr)] string delimiter);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        public extern virtual int GetZoomedLeft();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        public extern virtual int GetZoomedTop();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        public extern virtual int SelectionCount();

        /// <summary>
        /// Edges go as four separate ints in the order left, top, right, bottom, as do those of
        /// SelectRectangle. Only the parameter names keep them apart, so swapping two still
        /// compiles and runs. These selection calls return int, while the pixel-level ones below
        /// return bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        public extern virtual int SelectEllipse([In] int eLeft, [In] int eTop, [In] int eRight, [In] int eBottom);

        /// <summary>
        /// Under COM interop, bool parameters and results marshal as VARIANT_BOOL by default.
        /// Native true is -1 and native false is 0, and both map to the managed true and false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        public extern virtual bool SelectPixel([In] int x, [In] int y, [In] bool selected);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        public extern virtual bool SelectionPresent([In] int x, [In] int y);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        public extern virtual int SelectRectangle([In] int rLeft, [In] int rTop, [In] int rRight, [In] int rBottom);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        public extern virtual bool SelectionInvert();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)]
        public extern virtual bool SelectNone();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)]
        public extern virtual bool SelectAll();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)]
        public extern virtual bool SelectionReset();

        /// <summary>
        /// DispId(20) is decimal and equals 0x14, so it continues the run after 0x13. The
        /// attributes mix bases but stay consecutive, and changing one would misroute late-bound
        /// callers that find members by id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
        public extern virtual bool SelectionShowHide([In] bool solid);

        /// <summary>
        /// TxMagicWandMode crosses as its underlying integer, so its member values must match the
        /// numbers the component expects. SelectUsingLocalMagicWand below has the identical
        /// signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)]
        public extern virtual int SelectUsingGlobalMagicWand([In] int x, [In] int y, [In] int tolerance, [In] TxMagicWandMode mode);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)]
        public extern virtual int SelectUsingLocalMagicWand([In] int x, [In] int y, [In] int tolerance, [In] TxMagicWandMode mode);

        /// <summary>
        /// UndoSave and UndoLoad each take only a filename. The wrapper adds no checks, so an empty
        /// string is passed on as is, and a null string becomes a null BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)]
        public extern virtual bool UndoSave([In, MarshalAs(UnmanagedType.BStr)] string filename);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)]
        public extern virtual bool UndoLoad([In, MarshalAs(UnmanagedType.BStr)] string filename);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)]
        public extern virtual bool Unlock([In, MarshalAs(UnmanagedType.BStr)] string regcode);

        /// <summary>
        /// Many effects from here on end with a bool selection argument. The managed class stores
        /// no selection, so whatever region that flag refers to is held by the native object and
        /// set through the Select methods above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)]
        public extern virtual bool AddNoise([In] int amount, [In] bool monochrome, [In] bool selection);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)]
        public extern virtual bool Antialias([In] bool selection);

        /// <summary>
        /// BlackAndWhite and BlackAndWhiteDithered take a plain int threshold or bias. No managed
        /// range check exists, so out-of-range values are left to the component and reported only
        /// through the bool or an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)]
        public extern virtual bool BlackAndWhite([In] int threshold, [In] bool selection);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)]
        public extern virtual bool BlackAndWhiteDithered([In] int bias, [In] bool selection);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(30)]
        public extern virtual bool Blend([In] int bkgndLeft, [In] int bkgndRight, [In] bool selection);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)]
        public extern virtual bool BlurLess([In] bool selection);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x20)]
        public extern virtual bool BlurMore([In] bool selection);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x21)]
        public extern virtual bool BlurEdges([In] int amount);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22)]
        public extern virtual bool Brightness([In] int amount, [In] bool selection);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x23)]
        public extern virtual bool ClampBlue([In] TxColorClampMode mode, [In] bool selection);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x24)]
        public extern virtual bool ClampGreen([In] TxColorClampMode mode, [In] bool selection);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x25)]
        public extern virtual bool ClampRed([In] TxColorClampMode mode, [In] bool selection);

        /// <summary>
        /// Colour goes as three separate ints rather than a packed value, as in ColorFill, Colorize
        /// and FloodFill. The wrapper does not clamp them to any range.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x26)]
        public extern virtual bool ClearPicture([In] int R, [In] int G, [In] int B);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x27)]
        public extern virtual bool ClearSecondaryPicture();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(40)]
        public extern virtual bool ColorEmboss([In] TxEmbossDirection direction, [In] bool selection);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x29)]
        public extern virtual bool ColorFill([In] int R, [In] int G, [In] int B, [In] bool selection);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2a)]
        public extern virtual bool Colorize([In] int R, [In] int G, [In] int B, [In] bool selection);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2b)]
        public extern virtual bool Contrast([In] int amount, [In] bool selection);

        /// <summary>
        /// The filter is a BSTR whose format is parsed only natively. A malformed filter can show
        /// up only as a false result or an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2c)]
        public extern virtual bool Convolution3x3([In, MarshalAs(UnmanagedType.BStr)] string filter, [In] bool selection);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2d)]
        public extern virtual bool CopyToClipboard([In] TxClipboardCopyMode mode, [In] int maskR, [In] int maskG, [In] int maskB, [In] bool selection);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2e)]
        public extern virtual bool CropPicture([In] int cLeft, [In] int cTop, [In] int cRight, [In] int cBottom);

        /// <summary>
        /// Decrypt and Encrypt pass the password as a BSTR that the marshaler allocates for the
        /// call and frees afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2f)]
        public extern virtual bool Decrypt([In, MarshalAs(UnmanagedType.BStr)] string password);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x30)]
        public extern virtual bool DrawGrid([In] int gridsize, [In] bool continuous, [In] bool selection);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x31)]
        public extern virtual bool Emboss([In] TxEmbossDirection direction, [In] int split, [In] int threshold, [In] bool selection);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(50)]
        public extern virtual bool Encrypt([In, MarshalAs(UnmanagedType.BStr)] string password);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)]
        public extern virtual bool EnhanceEdge([In] bool selection);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)]
        public extern virtual bool ErodeBorder([In] int size, [In] int R, [In] int G, [In] int B);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)]
        public extern virtual bool FloodFill([In] int x, [In] int y, [In] int R, [In] int G, [In] int B);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)]
        public extern virtual bool Frame([In] int size, [In] int outerR, [In] int outerG, [In] int outerB, [In] int innerR, [In] int innerG, [In] int innerB);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)]
        public extern virtual bool Grayscale([In] TxGrayscaleMode mode, [In] bool selection);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)]
        public extern virtual bool Flip();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x39)]
        public extern virtual bool HighPass([In] TxHighPassVersion version, [In] bool selection);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3a)]
        public extern virtual bool LogicalOperation([In] TxLogicalOperation operation, [In] bool selection);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3b)]
        public extern virtual bool Loupe([In] int cx, [In] int cy, [In] int radius, [In] int strength);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(60)]
        public extern virtual bool LowPass([In] TxLowPassVersion version, [In] bool selection);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3d)]
        public extern virtual bool MaskNotSelected([In] int maskR, [In] int maskG, [In] int maskB);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3e)]
        public extern virtual bool MaskSelected([In] int maskR, [In] int maskG, [In] int maskB);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3f)]
        public extern virtual bool Mosaic([In] int cellWidth, [In] int cellHeight, [In] bool selection);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40)]
        public extern virtual bool Negative([In] bool R, [In] bool G, [In] bool B, [In] bool selection);

        /// <summary>
        /// Takes thirteen ints in a fixed order: canvas size, image offset, canvas RGB, shadow x
        /// and y offsets, shadow blur and shadow RGB. The runtime checks only the count and types,
        /// so two transposed values compile and run.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x41)]
        public extern virtual bool PaintOnCanvas([In] int canvasWidth, [In] int canvasHeight, [In] int imageLeft, [In] int imageTop, [In] int canvasRed, [In] int canvasGreen, [In] int canvasBlue, [In] int shadowXoffset, [In] int shadowYoffset, [In] int shadowBlur, [In] int shadowRed, [In] int shadowGreen, [In] int shadowBlue);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x42)]
        public extern virtual bool Posterize([In] int Rbits, [In] int Gbits, [In] int Bbits, [In] bool selection);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x43)]
        public extern virtual bool Reflect([In] TxReflectionMode mode);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x44)]
        public extern virtual bool RefreshPicture();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x45)]
        public extern virtual bool ReplaceColor([In] int oldR, [In] int oldG, [In] int oldB, [In] int newR, [In] int newG, [In] int newB, [In] int tolerance, [In] TxColorReplaceMode mode, [In] bool selection);

        /// <summary>
        /// Width and height are ints with no managed check for zero or negative values; the
        /// component alone decides and reports through the bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(70)]
        public extern virtual bool ResizePicture([In] int newWidth, [In] int newHeight, [In] bool fast);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x47)]
        public extern virtual bool Reverse();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x48)]
        public extern virtual bool RGBAdd([In] int R, [In] int G, [In] int B, [In] bool clipped, [In] bool selection);

        /// <summary>
        /// Takes nine weights as 4-byte floats in the order listed, then the clipped and selection
        /// flags. A double argument must be narrowed to float before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x49)]
        public extern virtual bool RGBMix([In] float Rr, [In] float Rg, [In] float Rb, [In] float Gr, [In] float Gg, [In] float Gb, [In] float Br, [In] float Bg, [In] float Bb, [In] bool clipped, [In] bool selection);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4a)]
        public extern virtual bool RGBMultiply([In] float R, [In] float G, [In] float B, [In] bool clipped, [In] bool selection);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4b)]
        public extern virtual bool Rotate180();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4c)]
        public extern virtual bool Rotate270();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4d)]
        public extern virtual bool Rotate90();

        /// <summary>
        /// Unlike the fixed Rotate90, Rotate180 and Rotate270, this takes a float angle, a centre
        /// and an R, G, B triple. RotatePictureEx below drops the centre.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4e)]
        public extern virtual bool RotatePicture([In] int cx, [In] int cy, [In] float angle, [In] int R, [In] int G, [In] int B);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4f)]
        public extern virtual bool RotatePictureEx([In] float angle, [In] int R, [In] int G, [In] int B);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(80)]
        public extern virtual bool Saturation([In] int amount, [In] bool selection);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x51)]
        public extern virtual bool Scramble([In] int tileWidth, [In] int tileHeight);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x52)]
        public extern virtual bool Sharpen([In] bool selection);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x53)]
        public extern virtual bool SoftenLess([In] bool selection);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x54)]
        public extern virtual bool SoftenMore([In] bool selection);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x55)]
        public extern virtual bool Solarize([In] int Rthreshold, [In] int Gthreshold, [In] int Bthreshold, [In] bool Reverse, [In] bool selection);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x56)]
        public extern virtual bool Spray([In] int amount, [In] bool selection);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x57)]
        public extern virtual bool StaggerColumns([In] bool down);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x58)]
        public extern virtual bool StaggerRows([In] bool right);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x59)]
        public extern virtual bool Texture([In] int amount, [In] TxTextureMode mode, [In] bool selection);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(90)]
        public extern virtual bool Tile([In] int sourceLeft, [In] int sourceTop, [In] int sourceRight, [In] int sourceBottom);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x5b)]
        public extern virtual bool TileEx([In] int sourceWidth, [In] int sourceHeight);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x5c)]
        public extern virtual bool Tint([In] int R, [In] int G, [In] int B, [In] bool selection);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x5d)]
        public extern virtual bool Twirl([In] int cx, [In] int cy, [In] int angle);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x5e)]
        public extern virtual bool Zoom([In] int cx, [In] int cy, [In] int magnification);

        /// <summary>
        /// FHidden hides this from type-library browsers. Its id is 0x73, which is 115, outside the
        /// 1 to 100 range the other methods use. It takes and returns nothing, so a failure can
        /// appear only as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x73), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public extern virtual void InitiateAction();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string GetVersion();

        /// <summary>
        /// Handles cross as 32-bit ints. The Get and Set methods use the same type, so a value read
        /// here can be passed to SetPictureHandle or SetSecondaryPictureHandle without conversion.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x61)]
        public extern virtual int GetPictureHandle();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x62)]
        public extern virtual int GetSecondaryPictureHandle();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x63)]
        public extern virtual bool SetPictureHandle([In] int handle);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(100)]
        public extern virtual bool SetSecondaryPictureHandle([In] int handle);

        /// <summary>
        /// Extern events get runtime-supplied add and remove accessors. Adding a handler makes the
        /// runtime advise the component's connection point for the source interface, and removing
        /// it unadvises. Handlers then run when the native control calls back.
        /// </summary>
        public extern virtual event IPixTwixEvents_OnCanResizeEventHandler OnCanResize;

        public extern virtual event IPixTwixEvents_OnClickEventHandler OnClick;

        public extern virtual event IPixTwixEvents_OnConstrainedResizeEventHandler OnConstrainedResize;

        public extern virtual event IPixTwixEvents_OnDblClickEventHandler OnDblClick;

        /// <summary>
        /// The delegate types come from the event interface. Each signature must match its source
        /// method for the callback arguments to marshal.
        /// </summary>
        public extern virtual event IPixTwixEvents_OnResizeEventHandler OnResize;
    }
}
