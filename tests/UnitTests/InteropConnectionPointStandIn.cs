using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace UnitTests
{
    /// <summary>
    /// Stands in for a COM component's connection point container and its one connection point:
    /// it answers FindConnectionPoint only for the source interface it is made for, and keeps the
    /// advised sinks by cookie, so a test can fire them as the component would.
    /// </summary>
    internal sealed class InteropConnectionPointStandIn : IConnectionPointContainer, IConnectionPoint
    {
        // CONNECT_E_NOCONNECTION, the HRESULT a component returns for an unknown interface or cookie.
        private const int NoConnection = unchecked((int)0x80040200);
        private readonly Guid sourceInterface;
        private int lastCookie;

        public InteropConnectionPointStandIn(Type sourceInterface)
        {
            this.sourceInterface = sourceInterface.GUID;
        }

        public Dictionary<int, object> Sinks { get; } = new Dictionary<int, object>();

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            if (riid != sourceInterface)
            {
                throw new COMException("No connection point for " + riid, NoConnection);
            }
            ppCP = this;
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = ++lastCookie;
            Sinks.Add(pdwCookie, pUnkSink);
        }

        public void Unadvise(int dwCookie)
        {
            if (!Sinks.Remove(dwCookie))
            {
                throw new COMException("No sink for cookie " + dwCookie, NoConnection);
            }
        }

        public void GetConnectionInterface(out Guid pIID) => pIID = sourceInterface;

        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) => ppCPC = this;

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) => throw new NotSupportedException();

        public void EnumConnections(out IEnumConnections ppEnum) => throw new NotSupportedException();
    }
}
