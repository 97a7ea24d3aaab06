// Stand-in for GS.SCard's SCARD_IO_REQUEST: the protocol control information of SCardTransmit.
using System.Runtime.InteropServices;

namespace GS.SCard
{
    [StructLayout(LayoutKind.Sequential)]
    public struct SCARD_IO_REQUEST
    {
        /// <summary>
        /// The protocol in use (SCARD_PROTOCOL_T0 1, SCARD_PROTOCOL_T1 2)
        /// </summary>
        public uint dwProtocol;

        /// <summary>
        /// The size of this structure with any protocol data after it
        /// </summary>
        public uint cbPciLength;
    }
}
