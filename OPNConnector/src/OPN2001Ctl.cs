/*
 * The coclass interface of the OPN-2001 control and its event interface. OPN2001Ctl joins the
 * dual interface with the events, so one reference gives the methods and the notifications. The
 * events are bridged to the COM connection point by OPN2001CtlEvents_EventProvider, whose add_ and
 * remove_ methods the events are routed through.
 */
using System;
using System.Runtime.InteropServices;

namespace OPNConnector
{
	[ComImport, CoClass(typeof(OPN2001CtlClass)), Guid("78B0A3F8-058E-446E-B38E-5C22C34275C6")]
	public interface OPN2001Ctl : IOPN2001Ctl, OPN2001CtlEvents_Event
	{
	}

	[ComVisible(false), ComEventInterface(typeof(OPN2001CtlEvents), typeof(OPN2001CtlEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface OPN2001CtlEvents_Event
	{
		event OPN2001CtlEvents_NewDataAvailableNotificationEventHandler NewDataAvailableNotification;
		event OPN2001CtlEvents_OnBarcodeDataReceivedEventHandler OnBarcodeDataReceived;
		event OPN2001CtlEvents_OnCommunicationErrorEventHandler OnCommunicationError;
	}

	/// <summary>
	/// Carries the interface's events for OPN2001CtlEvents_EventProvider and routes each one to its
	/// add_ and remove_ method. mcs reserves those method names for an event declared in the
	/// provider itself, so the events live in this base class.
	/// </summary>
	internal abstract class OPN2001CtlEvents_EventBridge : OPN2001CtlEvents_Event
	{
		public event OPN2001CtlEvents_NewDataAvailableNotificationEventHandler NewDataAvailableNotification
		{
			add { AddNewDataAvailableNotification(value); }
			remove { RemoveNewDataAvailableNotification(value); }
		}

		public event OPN2001CtlEvents_OnBarcodeDataReceivedEventHandler OnBarcodeDataReceived
		{
			add { AddOnBarcodeDataReceived(value); }
			remove { RemoveOnBarcodeDataReceived(value); }
		}

		public event OPN2001CtlEvents_OnCommunicationErrorEventHandler OnCommunicationError
		{
			add { AddOnCommunicationError(value); }
			remove { RemoveOnCommunicationError(value); }
		}

		protected abstract void AddNewDataAvailableNotification(OPN2001CtlEvents_NewDataAvailableNotificationEventHandler handler);
		protected abstract void RemoveNewDataAvailableNotification(OPN2001CtlEvents_NewDataAvailableNotificationEventHandler handler);
		protected abstract void AddOnBarcodeDataReceived(OPN2001CtlEvents_OnBarcodeDataReceivedEventHandler handler);
		protected abstract void RemoveOnBarcodeDataReceived(OPN2001CtlEvents_OnBarcodeDataReceivedEventHandler handler);
		protected abstract void AddOnCommunicationError(OPN2001CtlEvents_OnCommunicationErrorEventHandler handler);
		protected abstract void RemoveOnCommunicationError(OPN2001CtlEvents_OnCommunicationErrorEventHandler handler);
	}

	internal sealed partial class OPN2001CtlEvents_EventProvider : OPN2001CtlEvents_EventBridge
	{
		protected override void AddNewDataAvailableNotification(OPN2001CtlEvents_NewDataAvailableNotificationEventHandler handler) { add_NewDataAvailableNotification(handler); }
		protected override void RemoveNewDataAvailableNotification(OPN2001CtlEvents_NewDataAvailableNotificationEventHandler handler) { remove_NewDataAvailableNotification(handler); }
		protected override void AddOnBarcodeDataReceived(OPN2001CtlEvents_OnBarcodeDataReceivedEventHandler handler) { add_OnBarcodeDataReceived(handler); }
		protected override void RemoveOnBarcodeDataReceived(OPN2001CtlEvents_OnBarcodeDataReceivedEventHandler handler) { remove_OnBarcodeDataReceived(handler); }
		protected override void AddOnCommunicationError(OPN2001CtlEvents_OnCommunicationErrorEventHandler handler) { add_OnCommunicationError(handler); }
		protected override void RemoveOnCommunicationError(OPN2001CtlEvents_OnCommunicationErrorEventHandler handler) { remove_OnCommunicationError(handler); }

		/// <summary>
		/// Unadvises every sink still connected and releases the connection point. Dispose calls
		/// it directly; errors from a control that is already gone are ignored.
		/// </summary>
		public void Finalize()
		{
			lock (this)
			{
				try
				{
					if (m_ConnectionPoint == null)
						return;
					foreach (OPN2001CtlEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
					Marshal.ReleaseComObject(m_ConnectionPoint);
				}
				catch (Exception)
				{
				}
				finally
				{
					m_ConnectionPoint = null;
					m_aEventSinkHelpers = null;
				}
			}
		}
	}
}
