/*
 * Declares the managed view of an existing COM dual interface, identified by its GUID, so that
 * .NET code can drive an image-processing component. Its members cover picture queries, pixel
 * selection, colour and filter operations, geometric transforms, and the exchange of picture
 * handles. The runtime supplies no implementation. Calls go either through the vtable, whose slots
 * follow the declaration order after the IDispatch methods, or through IDispatch using the fixed
 * dispatch ids. Strings cross as BSTRs and picture handles as 32-bit integers.
 */
using System;
using System.Runtime.InteropServices;

namespace PixTwixLib
{
	/// <summary>
	/// ComImport with this GUID binds the interface to the registered native one. Changing the GUID
	/// breaks the cast from the COM object, and reordering members shifts vtable slots for
	/// early-bound callers. FDual with FDispatchable marks it as callable both late-bound and
	/// through the vtable.
	/// </summary>
	[ComImport, Guid("1480FCE1-6974-4A8A-952D-C305242960F1")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface IPixTwix
	{
		/// <summary>
		/// Dispatch ids are the contract for late-bound callers, so each id must stay paired with
		/// its method. Because PreserveSig is not set, a failing HRESULT is raised as a
		/// COMException, and the declared int is the native retval.
		/// </summary>
		[DispId(1)]
		int GetColorCount();

		/// <summary>
		/// The delimiter goes in as a BSTR, and the returned BSTR is allocated by the component;
		/// the interop marshaller converts it to a string and frees the native copy.
		/// </summary>
		[DispId(2)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetHistogram([In][MarshalAs(UnmanagedType.BStr)] string delimiter);

		/// <summary>
		/// The colour value travels as a plain 32-bit int, and the red and green getters below take
		/// the same shape.
		/// </summary>
		[DispId(3)]
		int GetBlue([In] int colorref);

		[DispId(4)]
		int GetGreen([In] int colorref);

		[DispId(5)]
		int GetRed([In] int colorref);

		[DispId(6)]
		int GetPictureHeight();

		[DispId(7)]
		int GetPictureWidth();

		[DispId(8)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetSelectionBoundingRectangle([In][MarshalAs(UnmanagedType.BStr)] string delimiter);

		[DispId(9)]
		int GetZoomedLeft();

		[DispId(10)]
		int GetZoomedTop();

		[DispId(11)]
		int SelectionCount();

		/// <summary>
		/// Integer results from the selection calls come straight from the component. The bool
		/// results elsewhere are marshalled as VARIANT_BOOL, which is the default for bool on COM
		/// interfaces.
		/// </summary>
		[DispId(12)]
		int SelectEllipse([In] int eLeft, [In] int eTop, [In] int eRight, [In] int eBottom);

		[DispId(13)]
		bool SelectPixel([In] int x, [In] int y, [In] bool selected);

		[DispId(14)]
		bool SelectionPresent([In] int x, [In] int y);

		[DispId(15)]
		int SelectRectangle([In] int rLeft, [In] int rTop, [In] int rRight, [In] int rBottom);

		[DispId(16)]
		bool SelectionInvert();

		[DispId(17)]
		bool SelectNone();

		[DispId(18)]
		bool SelectAll();

		[DispId(19)]
		bool SelectionReset();

		[DispId(20)]
		bool SelectionShowHide([In] bool solid);

		/// <summary>
		/// Enum parameters marshal as their underlying integer value, so each enum member value
		/// must match what the component expects.
		/// </summary>
		[DispId(21)]
		int SelectUsingGlobalMagicWand([In] int x, [In] int y, [In] int tolerance, [In] TxMagicWandMode mode);

		[DispId(22)]
		int SelectUsingLocalMagicWand([In] int x, [In] int y, [In] int tolerance, [In] TxMagicWandMode mode);

		/// <summary>
		/// The file name is passed as a BSTR, and its path is resolved by the component rather than
		/// by .NET.
		/// </summary>
		[DispId(23)]
		bool UndoSave([In][MarshalAs(UnmanagedType.BStr)] string filename);

		[DispId(24)]
		bool UndoLoad([In][MarshalAs(UnmanagedType.BStr)] string filename);

		[DispId(25)]
		bool Unlock([In][MarshalAs(UnmanagedType.BStr)] string regcode);

		[DispId(26)]
		bool AddNoise([In] int amount, [In] bool monochrome, [In] bool selection);

		[DispId(27)]
		bool Antialias([In] bool selection);

		[DispId(28)]
		bool BlackAndWhite([In] int threshold, [In] bool selection);

		[DispId(29)]
		bool BlackAndWhiteDithered([In] int bias, [In] bool selection);

		[DispId(30)]
		bool Blend([In] int bkgndLeft, [In] int bkgndRight, [In] bool selection);

		[DispId(31)]
		bool BlurLess([In] bool selection);

		[DispId(32)]
		bool BlurMore([In] bool selection);

		[DispId(33)]
		bool BlurEdges([In] int amount);

		[DispId(34)]
		bool Brightness([In] int amount, [In] bool selection);

		[DispId(35)]
		bool ClampBlue([In] TxColorClampMode mode, [In] bool selection);

		[DispId(36)]
		bool ClampGreen([In] TxColorClampMode mode, [In] bool selection);

		[DispId(37)]
		bool ClampRed([In] TxColorClampMode mode, [In] bool selection);

		[DispId(38)]
		bool ClearPicture([In] int R, [In] int G, [In] int B);

		[DispId(39)]
		bool ClearSecondaryPicture();

		[DispId(40)]
		bool ColorEmboss([In] TxEmbossDirection direction, [In] bool selection);

		[DispId(41)]
		bool ColorFill([In] int R, [In] int G, [In] int B, [In] bool selection);

		[DispId(42)]
		bool Colorize([In] int R, [In] int G, [In] int B, [In] bool selection);

		[DispId(43)]
		bool Contrast([In] int amount, [In] bool selection);

		/// <summary>
		/// The whole 3x3 kernel is passed as one BSTR, and the component parses its contents.
		/// </summary>
		[DispId(44)]
		bool Convolution3x3([In][MarshalAs(UnmanagedType.BStr)] string filter, [In] bool selection);

		/// <summary>
		/// Enum and int arguments are passed by value in this order, and both the vtable and the
		/// dispatch paths rely on the positions.
		/// </summary>
		[DispId(45)]
		bool CopyToClipboard([In] TxClipboardCopyMode mode, [In] int maskR, [In] int maskG, [In] int maskB, [In] bool selection);

		[DispId(46)]
		bool CropPicture([In] int cLeft, [In] int cTop, [In] int cRight, [In] int cBottom);

		[DispId(47)]
		bool Decrypt([In][MarshalAs(UnmanagedType.BStr)] string password);

		[DispId(48)]
		bool DrawGrid([In] int gridsize, [In] bool continuous, [In] bool selection);

		[DispId(49)]
		bool Emboss([In] TxEmbossDirection direction, [In] int split, [In] int threshold, [In] bool selection);

		[DispId(50)]
		bool Encrypt([In][MarshalAs(UnmanagedType.BStr)] string password);

		[DispId(51)]
		bool EnhanceEdge([In] bool selection);

		[DispId(52)]
		bool ErodeBorder([In] int size, [In] int R, [In] int G, [In] int B);

		[DispId(53)]
		bool FloodFill([In] int x, [In] int y, [In] int R, [In] int G, [In] int B);

		[DispId(54)]
		bool Frame([In] int size, [In] int outerR, [In] int outerG, [In] int outerB, [In] int innerR, [In] int innerG, [In] int innerB);

		[DispId(55)]
		bool Grayscale([In] TxGrayscaleMode mode, [In] bool selection);

		[DispId(56)]
		bool Flip();

		[DispId(57)]
		bool HighPass([In] TxHighPassVersion version, [In] bool selection);

		[DispId(58)]
		bool LogicalOperation([In] TxLogicalOperation operation, [In] bool selection);

		[DispId(59)]
		bool Loupe([In] int cx, [In] int cy, [In] int radius, [In] int strength);

		[DispId(60)]
		bool LowPass([In] TxLowPassVersion version, [In] bool selection);

		[DispId(61)]
		bool MaskNotSelected([In] int maskR, [In] int maskG, [In] int maskB);

		[DispId(62)]
		bool MaskSelected([In] int maskR, [In] int maskG, [In] int maskB);

		[DispId(63)]
		bool Mosaic([In] int cellWidth, [In] int cellHeight, [In] bool selection);

		[DispId(64)]
		bool Negative([In] bool R, [In] bool G, [In] bool B, [In] bool selection);

		/// <summary>
		/// Thirteen int arguments are passed by value in this exact order. Swapping two of them
		/// compiles without error but sends the values to the wrong native parameters.
		/// </summary>
		[DispId(65)]
		bool PaintOnCanvas([In] int canvasWidth, [In] int canvasHeight, [In] int imageLeft, [In] int imageTop, [In] int canvasRed, [In] int canvasGreen, [In] int canvasBlue, [In] int shadowXoffset, [In] int shadowYoffset, [In] int shadowBlur, [In] int shadowRed, [In] int shadowGreen, [In] int shadowBlue);

		[DispId(66)]
		bool Posterize([In] int Rbits, [In] int Gbits, [In] int Bbits, [In] bool selection);

		[DispId(67)]
		bool Reflect([In] TxReflectionMode mode);

		[DispId(68)]
		bool RefreshPicture();

		[DispId(69)]
		bool ReplaceColor([In] int oldR, [In] int oldG, [In] int oldB, [In] int newR, [In] int newG, [In] int newB, [In] int tolerance, [In] TxColorReplaceMode mode, [In] bool selection);

		[DispId(70)]
		bool ResizePicture([In] int newWidth, [In] int newHeight, [In] bool fast);

		[DispId(71)]
		bool Reverse();

		[DispId(72)]
		bool RGBAdd([In] int R, [In] int G, [In] int B, [In] bool clipped, [In] bool selection);

		/// <summary>
		/// Each float marshals as a 4-byte single-precision value, so callers holding double values
		/// need an explicit cast.
		/// </summary>
		[DispId(73)]
		bool RGBMix([In] float Rr, [In] float Rg, [In] float Rb, [In] float Gr, [In] float Gg, [In] float Gb, [In] float Br, [In] float Bg, [In] float Bb, [In] bool clipped, [In] bool selection);

		[DispId(74)]
		bool RGBMultiply([In] float R, [In] float G, [In] float B, [In] bool clipped, [In] bool selection);

		[DispId(75)]
		bool Rotate180();

		[DispId(76)]
		bool Rotate270();

		[DispId(77)]
		bool Rotate90();

		[DispId(78)]
		bool RotatePicture([In] int cx, [In] int cy, [In] float angle, [In] int R, [In] int G, [In] int B);

		[DispId(79)]
		bool RotatePictureEx([In] float angle, [In] int R, [In] int G, [In] int B);

		[DispId(80)]
		bool Saturation([In] int amount, [In] bool selection);

		[DispId(81)]
		bool Scramble([In] int tileWidth, [In] int tileHeight);

		[DispId(82)]
		bool Sharpen([In] bool selection);

		[DispId(83)]
		bool SoftenLess([In] bool selection);

		[DispId(84)]
		bool SoftenMore([In] bool selection);

		[DispId(85)]
		bool Solarize([In] int Rthreshold, [In] int Gthreshold, [In] int Bthreshold, [In] bool Reverse, [In] bool selection);

		[DispId(86)]
		bool Spray([In] int amount, [In] bool selection);

		[DispId(87)]
		bool StaggerColumns([In] bool down);

		[DispId(88)]
		bool StaggerRows([In] bool right);

		[DispId(89)]
		bool Texture([In] int amount, [In] TxTextureMode mode, [In] bool selection);

		[DispId(90)]
		bool Tile([In] int sourceLeft, [In] int sourceTop, [In] int sourceRight, [In] int sourceBottom);

		[DispId(91)]
		bool TileEx([In] int sourceWidth, [In] int sourceHeight);

		[DispId(92)]
		bool Tint([In] int R, [In] int G, [In] int B, [In] bool selection);

		[DispId(93)]
		bool Twirl([In] int cx, [In] int cy, [In] int angle);

		[DispId(94)]
		bool Zoom([In] int cx, [In] int cy, [In] int magnification);

		/// <summary>
		/// This member carries dispatch id 115, outside the rising sequence of its neighbours, and
		/// FHidden keeps it out of type-library browsers. Its vtable slot still follows declaration
		/// order, between Zoom and GetVersion, so moving it would shift every later slot.
		/// </summary>
		[DispId(115)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		void InitiateAction();

		/// <summary>
		/// The version text comes back as a component-allocated BSTR, which the marshaller converts
		/// and frees.
		/// </summary>
		[DispId(96)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetVersion();

		/// <summary>
		/// Picture handles cross the boundary as 32-bit int values in both directions.
		/// </summary>
		[DispId(97)]
		int GetPictureHandle();

		[DispId(98)]
		int GetSecondaryPictureHandle();

		/// <summary>
		/// The handle is passed by value as an int, and the bool result reports whether the
		/// component accepted it.
		/// </summary>
		[DispId(99)]
		bool SetPictureHandle([In] int handle);

		[DispId(100)]
		bool SetSecondaryPictureHandle([In] int handle);
	}
}
