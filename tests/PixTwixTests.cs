/*
 * Checks the PixTwix wrapper from both directions: method calls go out to the control and their
 * results come back, and the control's events reach C# handlers. Events builds the event provider
 * by hand from the ComEventInterface attribute, and Click makes the control raise OnClick or
 * OnDblClick through the exported PixTwixStandInClick. Each event test disposes its provider at
 * the end, so its connection point is released and its handlers are unhooked.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using PixTwixLib;
using Xunit;

// Runs under Mono with the stand-in control of stubs/ (LD_LIBRARY_PATH=stubs).
public class PixTwixTests
{
    [DllImport("ole32")]
    static extern void PixTwixStandInClick(IntPtr control, bool doubleClick);

    static void Click(PixTwix pixTwix, bool doubleClick)
    {
        // GetIUnknownForObject adds a reference, which the Release below gives back.
        IntPtr control = Marshal.GetIUnknownForObject(pixTwix);
        PixTwixStandInClick(control, doubleClick);
        Marshal.Release(control);
    }

    // What the .NET Framework runtime does on `pixTwix.OnClick += ...`, and Mono does not.
    static IPixTwixEvents_Event Events(PixTwix pixTwix)
    {
        ComEventInterfaceAttribute attribute = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(IPixTwixEvents_Event), typeof(ComEventInterfaceAttribute));
        // The provider class is internal, so NonPublic is needed to reach its constructor, which
        // takes the control.
        return (IPixTwixEvents_Event)Activator.CreateInstance(attribute.EventProvider, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { pixTwix }, null);
    }

    [Fact]
    public void CallsGoToTheControlAndTheirResultsComeBack()
    {
        PixTwix pixTwix = new PixTwix();

        Assert.True(pixTwix.ResizePicture(4, 2, false));
        Assert.Equal(4, pixTwix.GetPictureWidth());
        Assert.Equal(2, pixTwix.GetPictureHeight());
        Assert.True(pixTwix.ClearPicture(30, 60, 90));
        // Clipped to the 4 x 2 picture, the selection covers columns 1 and 2 of both rows, so it
        // holds 4 pixels.
        Assert.Equal(4, pixTwix.SelectRectangle(1, 0, 3, 5));
        Assert.True(pixTwix.Negative(true, false, true, true));
        Assert.Equal(2, pixTwix.GetColorCount());
        string[] histogram = pixTwix.GetHistogram(";").Split(';');
        Assert.Equal(256, histogram.Length);
        // The negative turns the selected pixels from (30, 60, 90) into (225, 60, 165), and the
        // expected buckets match their channel averages: (30+60+90)/3 = 60 and (225+60+165)/3 =
        // 150.
        Assert.Equal(new[] { "4", "4" }, new[] { histogram[60], histogram[150] });
        Assert.Equal("1 | 0 | 3 | 2", pixTwix.GetSelectionBoundingRectangle(" | "));
        // Red sits in the lowest byte of the packed colour, and blue in the highest of the three.
        Assert.Equal(new[] { 0x12, 0x34, 0x56 }, new[] { pixTwix.GetRed(0x563412), pixTwix.GetGreen(0x563412), pixTwix.GetBlue(0x563412) });

        Assert.False(pixTwix.Unlock("ABCD-1234-EFGH"));
        Assert.Throws<NotImplementedException>(() => pixTwix.Flip());
    }

    [Fact]
    public void EventsReachTheHandlersAndTheirRefValuesGoBack()
    {
        PixTwix pixTwix = new PixTwix();
        IPixTwixEvents_Event events = Events(pixTwix);
        List<string> raised = new List<string>();
        bool refuse = false;
        events.OnConstrainedResize += (ref int minWidth, ref int minHeight, ref int maxWidth, ref int maxHeight) => { raised.Add("OnConstrainedResize"); maxWidth = 10; };
        events.OnCanResize += (ref int newWidth, ref int newHeight, ref bool resize) => { raised.Add("OnCanResize " + newWidth); resize = !refuse; };
        events.OnResize += () => raised.Add("OnResize");
        events.OnClick += () => raised.Add("OnClick");
        events.OnDblClick += () => raised.Add("OnDblClick");

        // The constrain handler writes 10 into maxWidth, so the requested width of 50 is cut to 10
        // before OnCanResize sees it.
        Assert.True(pixTwix.ResizePicture(50, 5, false));
        Assert.Equal(10, pixTwix.GetPictureWidth());
        refuse = true;
        // The refused resize returns false, leaves the height at 5 and raises no OnResize.
        Assert.False(pixTwix.ResizePicture(8, 8, false));
        Assert.Equal(5, pixTwix.GetPictureHeight());
        Click(pixTwix, false);
        Click(pixTwix, true);

        Assert.Equal(new[] { "OnConstrainedResize", "OnCanResize 10", "OnResize", "OnConstrainedResize", "OnCanResize 8", "OnClick", "OnDblClick" }, raised);
        ((IDisposable)events).Dispose();
    }

    [Fact]
    public void RemovedHandlersAreNoLongerCalled()
    {
        PixTwix pixTwix = new PixTwix();
        IPixTwixEvents_Event events = Events(pixTwix);
        List<string> raised = new List<string>();
        IPixTwixEvents_OnClickEventHandler first = () => raised.Add("first");
        IPixTwixEvents_OnClickEventHandler second = () => raised.Add("second");
        IPixTwixEvents_OnDblClickEventHandler neverAdded = () => raised.Add("never added");
        // Removing a handler that was never added does nothing and throws nothing.
        events.OnClick -= first;
        events.OnClick += first;
        events.OnClick += second;

        events.OnDblClick -= neverAdded;
        events.OnClick -= first;
        Click(pixTwix, false);
        events.OnClick -= second;
        Click(pixTwix, false);
        events.OnClick += first;
        Click(pixTwix, false);

        // The first click reaches only second, the second click reaches no handler, and the third
        // reaches first after it is added again.
        Assert.Equal(new[] { "second", "first" }, raised);
        ((IDisposable)events).Dispose();
    }

    [Fact]
    public void DisposeUnhooksEveryHandler()
    {
        PixTwix pixTwix = new PixTwix();
        IPixTwixEvents_Event events = Events(pixTwix);
        int calls = 0;
        events.OnClick += () => calls++;
        events.OnResize += () => calls++;

        ((IDisposable)events).Dispose();
        // After Dispose, neither a click nor a resize may reach a handler.
        Click(pixTwix, false);
        pixTwix.ResizePicture(3, 3, false);

        Assert.Equal(0, calls);
    }
}
