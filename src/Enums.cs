/*
 * Declares the option enumerations used to choose how the library's image operations behave, each
 * tagged with a fixed Guid so that, when exposed through COM interop, the type keeps a stable
 * identity.
 */
namespace PixTwixLib
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Security;

    #pragma warning disable 1591

    /// <summary>
    /// Every member has an explicit value, so code outside .NET sees only these numbers, and
    /// renumbering or reordering members would change what existing values mean.
    /// </summary>
    [Guid("5CD008EA-6DA6-4570-A3E0-57A643B4E33D")]
    public enum TxClipboardCopyMode
    {
        cmNormal = 0,
        cmMasked = 1,
    }

    [Guid("D225F78B-DB91-4AA9-8AAC-093728820DCD")]
    public enum TxColorClampMode
    {
        ccWeak = 0,
        ccAverage = 1,
        ccStrong = 2,
    }

    [Guid("A33A661A-63C0-4524-9F17-88EA96216D4B")]
    public enum TxColorReplaceMode
    {
        crDirect = 0,
        crRandomized = 1,
        crAveraged = 2,
    }

    [Guid("34A72C08-85DE-4F31-AD2A-F32184E3D7F8")]
    public enum TxEmbossDirection
    {
        /// <summary>
        /// Values run clockwise from north in 45-degree steps, 0 through 7.
        /// </summary>
        edNorth = 0,
        edNorthEast = 1,
        edEast = 2,
        edSouthEast = 3,
        edSouth = 4,
        edSouthWest = 5,
        edWest = 6,
        edNorthWest = 7,
    }

    [Guid("A4E32B2D-35BC-4237-8CA8-8E8BCC7CE22E")]
    public enum TxGrayscaleMode
    {
        gsProportional = 0,
        gsWeighted = 1,
    }

    [Guid("1EEE014A-4C1A-4D4A-80DA-1DCEE38A8542")]
    public enum TxHighPassVersion
    {
        hp1 = 0,
        hp2 = 1,
        hp3 = 2,
    }

    [Guid("E130903E-E83E-4BBC-9AED-4F26B9F90C18")]
    public enum TxLogicalOperation
    {
        /// <summary>
        /// Members are in alphabetical order; the numbers, not the order, are what must stay fixed.
        /// </summary>
        loAND = 0,
        loNOT = 1,
        loOR = 2,
        loSHL = 3,
        loSHR = 4,
        loXOR = 5,
    }

    [Guid("A22D7423-662C-4661-B29D-0B5A623CD56B")]
    public enum TxLowPassVersion
    {
        /// <summary>
        /// Each value is one less than the digit in its name, so lp5 is 4.
        /// </summary>
        lp1 = 0,
        lp2 = 1,
        lp3 = 2,
        lp4 = 3,
        lp5 = 4,
    }

    [Guid("3173C1A6-32BC-48E5-B874-2151D2D270CD")]
    public enum TxMagicWandMode
    {
        mwRGB = 0,
        mwWeightedIntensity = 1,
        mwIntensity = 2,
    }

    [Guid("AF924828-2E83-46BB-9682-E27DEC6EE834")]
    public enum TxReflectionMode
    {
        rmTop = 0,
        rmRight = 1,
        rmBottom = 2,
        rmLeft = 3,
    }

    /// <summary>
    /// Changing this Guid would give the type a new identity to COM callers built against the
    /// current one.
    /// </summary>
    [Guid("44436AFF-E216-433A-B956-B53F4557897A")]
    public enum TxTextureMode
    {
        tmStretched = 0,
        tmTiled = 1,
    }
}
