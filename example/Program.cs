using System;
using System.Reflection;
using System.Runtime.InteropServices;
using PixTwixLib;

// Drives the PixTwix control as a caller of PixTwixLib does: Example.exe WIDTH HEIGHT REGCODE
class Program
{
    // The stand-in's mouse (stubs/ole32.c): clicks the control whose IUnknown is given.
    [DllImport("ole32")]
    static extern void PixTwixStandInClick(IntPtr control, bool doubleClick);

    static int Main(string[] args)
    {
        if (args.Length != 3)
        {
            Console.Error.WriteLine("usage: Example.exe WIDTH HEIGHT REGCODE");
            return 2;
        }

        PixTwix pixTwix = new PixTwix();

        // The .NET Framework runtime, on `pixTwix.OnClick += ...`, creates the event provider that
        // IPixTwixEvents_Event's ComEventInterface attribute names, with the control as its argument.
        // Mono does not, so this does that step itself.
        ComEventInterfaceAttribute attribute = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(IPixTwixEvents_Event), typeof(ComEventInterfaceAttribute));
        IPixTwixEvents_Event events = (IPixTwixEvents_Event)Activator.CreateInstance(attribute.EventProvider, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { pixTwix }, null);

        events.OnConstrainedResize += (ref int minWidth, ref int minHeight, ref int maxWidth, ref int maxHeight) =>
            Console.WriteLine("OnConstrainedResize: min {0} x {1}, max {2} x {3}", minWidth, minHeight, maxWidth, maxHeight);
        events.OnCanResize += (ref int newWidth, ref int newHeight, ref bool resize) =>
            Console.WriteLine("OnCanResize: {0} x {1}, resize {2}", newWidth, newHeight, resize);
        events.OnResize += () => Console.WriteLine("OnResize");
        events.OnClick += () => Console.WriteLine("OnClick");
        events.OnDblClick += () => Console.WriteLine("OnDblClick");

        pixTwix.ResizePicture(int.Parse(args[0]), int.Parse(args[1]), false);
        pixTwix.ClearPicture(0, 128, 255);
        pixTwix.SelectRectangle(0, 0, pixTwix.GetPictureWidth() / 2, pixTwix.GetPictureHeight() / 2);
        pixTwix.Negative(true, true, true, true);
        Console.WriteLine("picture: {0} x {1}, {2} colours", pixTwix.GetPictureWidth(), pixTwix.GetPictureHeight(), pixTwix.GetColorCount());
        Console.WriteLine("selection: {0} pixels, bounding rectangle {1}", pixTwix.SelectionCount(), pixTwix.GetSelectionBoundingRectangle(", "));

        IntPtr control = Marshal.GetIUnknownForObject(pixTwix);
        PixTwixStandInClick(control, false);
        PixTwixStandInClick(control, true);
        Marshal.Release(control);

        Console.WriteLine("Unlock(\"{0}\"): {1}", args[2], pixTwix.Unlock(args[2]) ? "unlocked" : "refused");

        ((IDisposable)events).Dispose();
        return 0;
    }
}
