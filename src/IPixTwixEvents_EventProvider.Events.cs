namespace PixTwixLib
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The events of IPixTwixEvents_Event, each joined to its add_/remove_ method.
    /// </summary>
    internal sealed partial class IPixTwixEvents_EventProvider
    {
        /// <summary>
        /// These are explicit implementations, so they can only be reached through
        /// IPixTwixEvents_Event.
        /// </summary>
        event IPixTwixEvents_OnResizeEventHandler IPixTwixEvents_Event.OnResize
        {
            add { add_OnResize(value); }
            remove { remove_OnResize(value); }
        }

        event IPixTwixEvents_OnDblClickEventHandler IPixTwixEvents_Event.OnDblClick
        {
            add { add_OnDblClick(value); }
            remove { remove_OnDblClick(value); }
        }

        event IPixTwixEvents_OnConstrainedResizeEventHandler IPixTwixEvents_Event.OnConstrainedResize
        {
            add { add_OnConstrainedResize(value); }
            remove { remove_OnConstrainedResize(value); }
        }

        event IPixTwixEvents_OnClickEventHandler IPixTwixEvents_Event.OnClick
        {
            add { add_OnClick(value); }
            remove { remove_OnClick(value); }
        }

        event IPixTwixEvents_OnCanResizeEventHandler IPixTwixEvents_Event.OnCanResize
        {
            add { add_OnCanResize(value); }
            remove { remove_OnCanResize(value); }
        }

        /// <summary>
        /// Unhooks every helper still hooked and lets go of the connection point; Dispose calls it.
        /// No destructor calls it: under Mono the connection point's wrapper may be finalized first,
        /// and a call through it then aborts the process.
        /// </summary>
        private void Cleanup()
        {
            lock (this)
            {
                // Null means nothing is hooked or Cleanup has already run, so a second Dispose
                // does nothing.
                if (m_ConnectionPoint == null) return;

                // Init creates the list whenever it sets the connection point, so the list is
                // never null here.
                foreach (IPixTwixEvents_SinkHelper helper in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                // With both fields null, a later add_ call runs Init again and later remove_ calls
                // return early.
                m_aEventSinkHelpers = null;
            }
        }
    }
}
