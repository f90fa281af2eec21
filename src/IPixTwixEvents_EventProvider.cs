/*
 * Routes events from a COM object's IPixTwixEvents connection point to .NET delegates. Each
 * handler added through an add_ method gets its own IPixTwixEvents_SinkHelper, which is registered
 * with the connection point by Advise. That sink forwards to the one delegate field that was set,
 * and ignores every other event. The provider keeps the sinks in a list with their cookies so that
 * the matching remove_ method can find the right sink and Unadvise it. The connection point and
 * list are created on the first add and set back to null when the last sink is removed, and every
 * add and remove runs under lock(this).
 */
namespace PixTwixLib
{
    using System;
    using System.Runtime.InteropServices;
    using System.Collections; 
 
    /// <summary>
    /// A helper class that handles the actual event handler hook ups.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    internal sealed class IPixTwixEvents_SinkHelper : IPixTwixEvents
    {
        /// <summary>
        /// Only one of these five delegate fields is set on a given sink, by the add_ method that
        /// created it. Each event method below checks its own field, so the same COM call sent to
        /// several sinks reaches only the handlers registered for that event.
        /// </summary>
        public IPixTwixEvents_OnResizeEventHandler m_OnResizeDelegate;
        public IPixTwixEvents_OnDblClickEventHandler m_OnDblClickDelegate;
        public IPixTwixEvents_OnConstrainedResizeEventHandler m_OnConstrainedResizeDelegate;
        public IPixTwixEvents_OnClickEventHandler m_OnClickDelegate;
        public IPixTwixEvents_OnCanResizeEventHandler m_OnCanResizeDelegate;
        /// <summary>
        /// Cookie returned by Advise for this sink; remove_ methods pass it to Unadvise to end
        /// exactly this sink's connection.
        /// </summary>
        public int m_dwCookie; 

        public void OnResize()
        {
            if (m_OnResizeDelegate != null) m_OnResizeDelegate();
        }

        public void OnDblClick()
        {
            if (m_OnDblClickDelegate != null) m_OnDblClickDelegate();
        }

        /// <summary>
        /// The four bounds are passed by ref, so any values the handler assigns flow back to the
        /// COM caller. With no handler they come back unchanged.
        /// </summary>
        public void OnConstrainedResize(ref int MinWidth, ref int MinHeight, ref int MaxWidth, ref int MaxHeight)
        {
            if (m_OnConstrainedResizeDelegate != null) m_OnConstrainedResizeDelegate(ref MinWidth, ref MinHeight, ref MaxWidth, ref MaxHeight);
        }

        public void OnClick()
        {
            if (m_OnClickDelegate != null) m_OnClickDelegate();
        }

        /// <summary>
        /// newWidth, newHeight and Resize are by ref, so a handler can rewrite them and the COM
        /// caller sees the new values; without a handler they are left as passed in.
        /// </summary>
        public void OnCanResize(ref int newWidth, ref int newHeight, ref bool Resize)
        {
            if (m_OnCanResizeDelegate != null) m_OnCanResizeDelegate(ref newWidth, ref newHeight, ref Resize);
        }

        /// <summary>
        /// All delegates start null, so a new sink forwards nothing until its add_ method assigns
        /// exactly one of them.
        /// </summary>
        internal IPixTwixEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnResizeDelegate = null;
            m_OnDblClickDelegate = null;
            m_OnConstrainedResizeDelegate = null;
            m_OnClickDelegate = null;
            m_OnCanResizeDelegate = null;
        }
    }

    /// <summary>
    /// A helper class that takes care of all the event/delegate wiring.
    /// </summary>
    internal sealed partial class IPixTwixEvents_EventProvider : IPixTwixEvents_Event, IDisposable
    {
        /// <summary>
        /// The underlying connection point container.
        /// </summary>
        UCOMIConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// An ArrayList of the helper objects implemented to capture events.
        /// </summary>
        ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// The IConnectionPoint for this source interface.
        /// </summary>
        UCOMIConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Initializes the helper. Uses the IConnectionPointContainer related
        /// to this source interface.
        /// </summary>
        private void Init() 
        {
            // The interface's GUID is the IID used to ask the container for the matching
            // connection point.
            Guid iid = typeof(IPixTwixEvents).GUID;
            m_ConnectionPointContainer.FindConnectionPoint(ref iid, out m_ConnectionPoint);
            // A fresh list is made on each Init, because removing the last sink sets the list to
            // null.
            m_aEventSinkHelpers = new ArrayList();
        }

        public void add_OnResize(IPixTwixEvents_OnResizeEventHandler handler) 
        {
            lock (this)
            {
                // A null connection point means either no handler has been added yet or the last
                // one was removed, so the connection point and sink list are looked up or created
                // again here.
                if (m_ConnectionPoint == null) Init();
 
                IPixTwixEvents_SinkHelper helper = new IPixTwixEvents_SinkHelper(); 
                Int32 cookie = 0; 

                // Advise hands the new sink to the COM source and returns the cookie needed later
                // for Unadvise. The handler is only stored on the sink after this call.
                m_ConnectionPoint.Advise(helper, out cookie); 
                helper.m_dwCookie = cookie; 
                helper.m_OnResizeDelegate = handler; 
                // Adding the same handler twice creates two sinks with different cookies, so the
                // event reaches it twice until both are removed.
                m_aEventSinkHelpers.Add(helper); 
            }
        }

        public void remove_OnResize(IPixTwixEvents_OnResizeEventHandler handler) 
        {
            lock (this)
            {
                // A null list means no handler is registered, so removing is a no-op.
                if (m_aEventSinkHelpers == null) return;
                // count is taken before the loop; the loop breaks right after RemoveAt, so the
                // shrinking list is never indexed past its end.
                Int32 count = m_aEventSinkHelpers.Count;
 
                // find the helper that corresponds to the delegate and unhook everything.
                for (Int32 i = 0; i < count; i++) 
                {
                    IPixTwixEvents_SinkHelper helper = (IPixTwixEvents_SinkHelper)m_aEventSinkHelpers[i]; 
                    // Delegate Equals matches by target and method, so a new delegate built from
                    // the same method on the same object removes the earlier registration. Only
                    // the first matching sink is removed.
                    if ((helper.m_OnResizeDelegate != null) && (helper.m_OnResizeDelegate.Equals(handler))) 
                    {
                        m_aEventSinkHelpers.RemoveAt(i); 
                        // After this call the COM source stops calling this sink, which is no
                        // longer referenced by the list.
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie); 
                        // count holds the size before RemoveAt, so 1 means the list is now empty.
                        // For example, with OnClick and OnResize sinks registered, removing
                        // OnClick sees count 2 and keeps the connection point; removing OnResize
                        // afterwards sees count 1 and resets both fields to null.
                        if (count == 1) 
                        {
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null; 
                        }
 
                        break; 
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as add_OnResize, storing the handler in m_OnDblClickDelegate.
        /// </summary>
        public void add_OnDblClick(IPixTwixEvents_OnDblClickEventHandler handler) 
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) Init();
 
                IPixTwixEvents_SinkHelper helper = new IPixTwixEvents_SinkHelper(); 
                Int32 cookie = 0; 

                m_ConnectionPoint.Advise(helper, out cookie); 
                helper.m_dwCookie = cookie; 
                helper.m_OnDblClickDelegate = handler; 
                m_aEventSinkHelpers.Add(helper); 
            }
        }

        /// <summary>
        /// Same search and teardown as remove_OnResize, matching on m_OnDblClickDelegate.
        /// </summary>
        public void remove_OnDblClick(IPixTwixEvents_OnDblClickEventHandler handler) 
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null) return;
                Int32 count = m_aEventSinkHelpers.Count;
 
                // find the helper that corresponds to the delegate and unhook everything.
                for (Int32 i = 0; i < count; i++) 
                {
                    IPixTwixEvents_SinkHelper helper = (IPixTwixEvents_SinkHelper)m_aEventSinkHelpers[i]; 
                    if ((helper.m_OnDblClickDelegate != null) && (helper.m_OnDblClickDelegate.Equals(handler))) 
                    {
                        m_aEventSinkHelpers.RemoveAt(i); 
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie); 
                        if (count == 1) 
                        {
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null; 
                        }
 
                        break; 
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as add_OnResize, storing the handler in m_OnConstrainedResizeDelegate.
        /// </summary>
        public void add_OnConstrainedResize(IPixTwixEvents_OnConstrainedResizeEventHandler handler) 
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) Init();
 
                IPixTwixEvents_SinkHelper helper = new IPixTwixEvents_SinkHelper(); 
                Int32 cookie = 0; 

                m_ConnectionPoint.Advise(helper, out cookie); 
                helper.m_dwCookie = cookie; 
                helper.m_OnConstrainedResizeDelegate = handler; 
                m_aEventSinkHelpers.Add(helper); 
            }
        }

        /// <summary>
        /// Same search and teardown as remove_OnResize, matching on m_OnConstrainedResizeDelegate.
        /// </summary>
        public void remove_OnConstrainedResize(IPixTwixEvents_OnConstrainedResizeEventHandler handler) 
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null) return;
                Int32 count = m_aEventSinkHelpers.Count;
 
                // find the helper that corresponds to the delegate and unhook everything.
                for (Int32 i = 0; i < count; i++) 
                {
                    IPixTwixEvents_SinkHelper helper = (IPixTwixEvents_SinkHelper)m_aEventSinkHelpers[i]; 
                    if ((helper.m_OnConstrainedResizeDelegate != null) && (helper.m_OnConstrainedResizeDelegate.Equals(handler))) 
                    {
                        m_aEventSinkHelpers.RemoveAt(i); 
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie); 
                        if (count == 1) 
                        {
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null; 
                        }
 
                        break; 
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as add_OnResize, storing the handler in m_OnClickDelegate.
        /// </summary>
        public void add_OnClick(IPixTwixEvents_OnClickEventHandler handler) 
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) Init();
 
                IPixTwixEvents_SinkHelper helper = new IPixTwixEvents_SinkHelper(); 
                Int32 cookie = 0; 

                m_ConnectionPoint.Advise(helper, out cookie); 
                helper.m_dwCookie = cookie; 
                helper.m_OnClickDelegate = handler; 
                m_aEventSinkHelpers.Add(helper); 
            }
        }

        /// <summary>
        /// Same search and teardown as remove_OnResize, matching on m_OnClickDelegate.
        /// </summary>
        public void remove_OnClick(IPixTwixEvents_OnClickEventHandler handler) 
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null) return;
                Int32 count = m_aEventSinkHelpers.Count;
 
                // find the helper that corresponds to the delegate and unhook everything.
                for (Int32 i = 0; i < count; i++) 
                {
                    IPixTwixEvents_SinkHelper helper = (IPixTwixEvents_SinkHelper)m_aEventSinkHelpers[i]; 
                    if ((helper.m_OnClickDelegate != null) && (helper.m_OnClickDelegate.Equals(handler))) 
                    {
                        m_aEventSinkHelpers.RemoveAt(i); 
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie); 
                        if (count == 1) 
                        {
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null; 
                        }
 
                        break; 
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as add_OnResize, storing the handler in m_OnCanResizeDelegate.
        /// </summary>
        public void add_OnCanResize(IPixTwixEvents_OnCanResizeEventHandler handler) 
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) Init();
 
                IPixTwixEvents_SinkHelper helper = new IPixTwixEvents_SinkHelper(); 
                Int32 cookie = 0; 

                m_ConnectionPoint.Advise(helper, out cookie); 
                helper.m_dwCookie = cookie; 
                helper.m_OnCanResizeDelegate = handler; 
                m_aEventSinkHelpers.Add(helper); 
            }
        }

        /// <summary>
        /// Same search and teardown as remove_OnResize, matching on m_OnCanResizeDelegate.
        /// </summary>
        public void remove_OnCanResize(IPixTwixEvents_OnCanResizeEventHandler handler) 
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null) return;
                Int32 count = m_aEventSinkHelpers.Count;
 
                // find the helper that corresponds to the delegate and unhook everything.
                for (Int32 i = 0; i < count; i++) 
                {
                    IPixTwixEvents_SinkHelper helper = (IPixTwixEvents_SinkHelper)m_aEventSinkHelpers[i]; 
                    if ((helper.m_OnCanResizeDelegate != null) && (helper.m_OnCanResizeDelegate.Equals(handler))) 
                    {
                        m_aEventSinkHelpers.RemoveAt(i); 
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie); 
                        if (count == 1) 
                        {
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null; 
                        }
 
                        break; 
                    }
                }
            }
        }
 
        /// <summary>
        /// Constructor. Takes an object that's been typecast to an
        /// IConnectionPointContainer.
        /// </summary>
        public IPixTwixEvents_EventProvider(Object connectionPointContainer) 
        {
            // The cast throws InvalidCastException if the object does not expose the connection
            // point container interface. No connection point is looked up here; that waits for the
            // first add_ call.
            m_ConnectionPointContainer = (UCOMIConnectionPointContainer)connectionPointContainer;
        }

        // IDisposable method
        public void Dispose()
        {
            // Cleanup is called before finalization is suppressed.
            this.Cleanup(); 
            // SuppressFinalize tells the runtime not to run a finalizer for this object once
            // Dispose has finished.
            System.GC.SuppressFinalize(this);
        }
    }
}
