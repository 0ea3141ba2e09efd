/*
 * Checks the COM event provider in the OPNConnector assembly, which the test reaches by type name
 * through reflection. Point acts as both connection-point container and connection point: it
 * records the interface id asked for and keeps each advised sink under its cookie. The test adds
 * two handlers, fires both events on the stored sinks and checks that they reach the .NET
 * handlers. It then removes one handler and checks that only that handler's sink is unadvised.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices.ComTypes;
using NUnit.Framework;
using OPNConnector;

namespace OP2001ScanWedge.Tests
{
    [TestFixture]
    public class EventProviderTests
    {
        /// <summary>A connection point that keeps the advised sinks by cookie.</summary>
        class Point : IConnectionPoint, IConnectionPointContainer
        {
            public Guid Asked;
            public readonly Dictionary<int, OPN2001CtlEvents> Sinks = new Dictionary<int, OPN2001CtlEvents>();
            int _next = 1;

            public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP) { Asked = riid; ppCP = this; }
            public void Advise(object pUnkSink, out int pdwCookie) { pdwCookie = _next++; Sinks[pdwCookie] = (OPN2001CtlEvents)pUnkSink; }
            public void Unadvise(int dwCookie) { Sinks.Remove(dwCookie); }
            public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotSupportedException(); }
            public void GetConnectionInterface(out Guid pIID) { throw new NotSupportedException(); }
            public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) { throw new NotSupportedException(); }
            public void EnumConnections(out IEnumConnections ppEnum) { throw new NotSupportedException(); }
        }

        [Test]
        public void EventProviderAdvisesASinkPerHandlerAndRoutesTheEvents()
        {
            Point point = new Point();
            Type provider = typeof(OPN2001Ctl).Assembly.GetType("OPNConnector.OPN2001CtlEvents_EventProvider");
            // Activator passes point to the provider's constructor, so every FindConnectionPoint
            // and Advise call lands in point.
            OPN2001CtlEvents_Event events = (OPN2001CtlEvents_Event)Activator.CreateInstance(provider, new object[] { point });
            int data = 0;
            string error = null;
            OPN2001CtlEvents_NewDataAvailableNotificationEventHandler onData = (port, count) => data = port * 100 + count;
            events.NewDataAvailableNotification += onData;
            events.OnCommunicationError += (port, code, description, operation) => error = operation + ": " + description;

            Assert.AreEqual(new Guid("6C31F93E-8927-439B-AC9C-F35E807B995F"), point.Asked);
            // One sink per handler: two handlers give two sinks, with cookies 1 and 2.
            Assert.AreEqual(2, point.Sinks.Count);
            // Both events are raised on both sinks. The data handler turns port 7 and count 3 into
            // 7 * 100 + 3 = 703.
            foreach (OPN2001CtlEvents sink in point.Sinks.Values)
            {
                sink.NewDataAvailableNotification(7, 3);
                sink.OnCommunicationError(7, -1, "port gone", "Polling");
            }
            Assert.AreEqual(703, data);
            Assert.AreEqual("Polling: port gone", error);

            // Removing onData must unadvise cookie 1, the sink created for it, and leave the error
            // handler's sink in place.
            events.NewDataAvailableNotification -= onData;
            Assert.AreEqual(1, point.Sinks.Count);
            Assert.IsFalse(point.Sinks.ContainsKey(1), "the handler's own sink is unadvised");
        }
    }
}
