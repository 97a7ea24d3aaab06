/*
 * Sends APDUs to one connected smart card and returns the card's replies. A Connection wraps a
 * card handle and the protocol negotiated when the card was connected. Transmit and TransmitAsync
 * each make one SCardTransmit call with a request header built from that protocol, and trim the
 * 4096-byte receive buffer down to the bytes the card actually returned. Both return null on any
 * non-success code instead of throwing. Disconnect ends the connection with the card-unpower
 * disposition.
 */
using GS.SCard;
using UaidReader.Abstraction;
using System;
using System.Threading.Tasks;

namespace UaidReader.Desktop.Scard
{
    class Connection : IConnection
    {
        /// <summary>
        /// Receive capacity in bytes; SCardTransmit reads this through recvAPDULen and overwrites
        /// it with the count actually received.
        /// </summary>
        const int RecvBufferLength = 4096;
        /// <summary>
        /// WinSCard disposition that powers the card down when the handle is released.
        /// </summary>
        const uint SCARD_UNPOWER_CARD = 2;

        uint activeSCardProtocol;

        IntPtr phCARD;
        public IntPtr Context
        {
            get
            {
                return phCARD;
            }
        }

        public Connection(IntPtr phCARD, uint activeSCardProtocol)
        {
            this.phCARD = phCARD;
            this.activeSCardProtocol = activeSCardProtocol;
        }
        public Task<byte[]> TransmitAsync(byte[] sendBuffer)
        {
           
            SCARD_IO_REQUEST pioSendPci;
            pioSendPci.dwProtocol = this.activeSCardProtocol;
            // 8 is the size of SCARD_IO_REQUEST, which holds two 32-bit fields.
            pioSendPci.cbPciLength = 8;           

            int recvAPDULen = RecvBufferLength;
            Byte[] recvBuffer = new Byte[recvAPDULen];

            int intReturn = WinSCardAPIWrapper.SCardTransmit(phCARD, ref pioSendPci, sendBuffer, sendBuffer.Length, IntPtr.Zero, recvBuffer, ref recvAPDULen);
            if (intReturn == NativeMethods.ERROR_SUCCESS)
            {
                Byte[] recv = new byte[recvAPDULen];
                // Only the received bytes are copied; a bare two-byte status reply yields a
                // two-element array.
                Buffer.BlockCopy(recvBuffer, 0, recv, 0, recvAPDULen);
                // The call has already completed synchronously, so awaiting this never yields and
                // the caller's thread is blocked for the whole exchange.
                return Task.FromResult(recv);
            }
            else
            {
                // Failure surfaces as a null result rather than an exception, so callers must
                // check for null.
                return Task.FromResult<byte[]>(null);
            }
        }

        public void Disconnect()
        {
            WinSCardAPIWrapper.SCardDisconnect(this.phCARD, SCARD_UNPOWER_CARD);
        }

        public byte[] Transmit(byte[] sendBuffer)
        {
            SCARD_IO_REQUEST pioSendPci;
            pioSendPci.dwProtocol = this.activeSCardProtocol;
            pioSendPci.cbPciLength = 8;

            int recvAPDULen = RecvBufferLength;
            Byte[] recvBuffer = new Byte[recvAPDULen];

            int intReturn = WinSCardAPIWrapper.SCardTransmit(phCARD, ref pioSendPci, sendBuffer, sendBuffer.Length, IntPtr.Zero, recvBuffer, ref recvAPDULen);
            if (intReturn == NativeMethods.ERROR_SUCCESS)
            {
                Byte[] recv = new byte[recvAPDULen];
                Buffer.BlockCopy(recvBuffer, 0, recv, 0, recvAPDULen);
                return recv;
            }
            return null;
        }
    }
}
