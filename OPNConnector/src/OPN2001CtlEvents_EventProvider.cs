/*
 * Bridges a COM connection point to .NET-style add and remove accessors for three scanner
 * notifications. The constructor only stores the container; the connection point and the helper
 * list are created by Init on the first add. Each add advises a new sink helper holding one
 * delegate and its cookie, and each remove unadvises and drops the first helper whose delegate is
 * equal. All accessors lock on the instance, and removing the last helper releases the connection
 * point and nulls both fields, so the next add starts over.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;
namespace OPNConnector
{
    internal sealed partial class OPN2001CtlEvents_EventProvider : OPN2001CtlEvents_Event, IDisposable
    {
        /// <summary>
        /// Set by the constructor cast; Init asks it for the connection point, so it must be valid
        /// before any add.
        /// </summary>
        IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One sink helper per subscribed delegate, shared by all three event kinds; null until the
        /// first add and again after the last remove.
        /// </summary>
        ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means not connected; the add accessors check this field, not the list, to decide
        /// whether Init must run.
        /// </summary>
        IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Runs only under the lock when m_ConnectionPoint is null, so the lookup and the new empty
        /// list happen once per connected period.
        /// </summary>
        private void Init()
        {
            IConnectionPoint pConnectionPoint = null;
            Guid _uuid = new Guid(new byte[] { 0x3e, 0xf9, 0x31, 0x6c, 0x27, 0x89, 0x9B, 0x43, 0xac, 0x9c, 0xf3, 0x5e, 0x80, 0x7b, 0x99, 0x5f });
            // A failure HRESULT here surfaces as an exception before either field is assigned, so
            // a later add simply retries Init.
            m_ConnectionPointContainer.FindConnectionPoint(ref _uuid, out pConnectionPoint);
            m_ConnectionPoint = pConnectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }

        public void add_NewDataAvailableNotification(OPN2001CtlEvents_NewDataAvailableNotificationEventHandler newValue)
        {
            lock(this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                OPN2001CtlEvents_SinkHelper newSink = new OPN2001CtlEvents_SinkHelper();
                Int32 cookie = 0;
                // Advise runs before the cookie, delegate and list entry are recorded, so if it
                // throws nothing is kept for this subscriber.
                m_ConnectionPoint.Advise(newSink, out cookie);
                newSink.m_dwCookie = cookie;
                newSink.m_NewDataAvailableNotificationDelegate = newValue;
                // Adding the same delegate twice makes two sinks and two callbacks; each remove
                // drops only one of them.
                m_aEventSinkHelpers.Add(newSink);
            }
        }
        public void remove_NewDataAvailableNotification(OPN2001CtlEvents_NewDataAvailableNotificationEventHandler oldValue)
        {
            lock(this)
            {
                // A null list means nothing is subscribed, so removal does nothing; an unknown
                // delegate likewise falls through the loop unchanged.
                if (m_aEventSinkHelpers == null)
                    return;
                // Count is read before RemoveAt, which is safe because the loop breaks right after
                // removing; for example two helpers give count 2 and keep the connection, and
                // removing the remaining one later gives count 1 and releases it.
                Int32 count = m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++)
                {
                    OPN2001CtlEvents_SinkHelper sinkHelper = (OPN2001CtlEvents_SinkHelper)m_aEventSinkHelpers[i];
                    // Delegate equality compares target and method, and only the first match is
                    // removed.
                    if (sinkHelper.m_NewDataAvailableNotificationDelegate != null && sinkHelper.m_NewDataAvailableNotificationDelegate.Equals(oldValue))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        // The cookie saved by the add accessor identifies which advised sink to
                        // disconnect.
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        if (count == 1)
                        {
                            // Count covers helpers of every event kind, so the connection is
                            // released only when no subscriber of any kind remains.
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        public void add_OnBarcodeDataReceived(OPN2001CtlEvents_OnBarcodeDataReceivedEventHandler newValue)
        {
            lock(this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                OPN2001CtlEvents_SinkHelper newSink = new OPN2001CtlEvents_SinkHelper();
                Int32 cookie = 0;
                m_ConnectionPoint.Advise(newSink, out cookie);
                newSink.m_dwCookie = cookie;
                newSink.m_OnBarcodeDataReceivedDelegate = newValue;
                m_aEventSinkHelpers.Add(newSink);
            }
        }
        public void remove_OnBarcodeDataReceived(OPN2001CtlEvents_OnBarcodeDataReceivedEventHandler oldValue)
        {
            lock(this)
            {
                if (m_aEventSinkHelpers == null)
                    return;
                Int32 count = m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++)
                {
                    OPN2001CtlEvents_SinkHelper sinkHelper = (OPN2001CtlEvents_SinkHelper)m_aEventSinkHelpers[i];
                    // Same matching and teardown as the data-available removal, keyed on the
                    // barcode delegate.
                    if (sinkHelper.m_OnBarcodeDataReceivedDelegate != null && sinkHelper.m_OnBarcodeDataReceivedDelegate.Equals(oldValue))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        if (count == 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        public void add_OnCommunicationError(OPN2001CtlEvents_OnCommunicationErrorEventHandler newValue)
        {
            lock(this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                OPN2001CtlEvents_SinkHelper newSink = new OPN2001CtlEvents_SinkHelper();
                Int32 cookie = 0;
                m_ConnectionPoint.Advise(newSink, out cookie);
                newSink.m_dwCookie = cookie;
                newSink.m_OnCommunicationErrorDelegate = newValue;
                m_aEventSinkHelpers.Add(newSink);
            }
        }
        public void remove_OnCommunicationError(OPN2001CtlEvents_OnCommunicationErrorEventHandler oldValue)
        {
            lock(this)
            {
                if (m_aEventSinkHelpers == null)
                    return;
                Int32 count = m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++)
                {
                    OPN2001CtlEvents_SinkHelper sinkHelper = (OPN2001CtlEvents_SinkHelper)m_aEventSinkHelpers[i];
                    // Same matching and teardown again, keyed on the communication-error delegate.
                    if (sinkHelper.m_OnCommunicationErrorDelegate != null && sinkHelper.m_OnCommunicationErrorDelegate.Equals(oldValue))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        if (count == 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The cast throws if container lacks IConnectionPointContainer; no connection is made
        /// until the first add.
        /// </summary>
        public OPN2001CtlEvents_EventProvider(Object container)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }
        /// <summary>
        /// Runs the finalization logic directly, then suppresses the finalizer so the runtime does
        /// not run it a second time.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
