// Stand-in for GS.SCard's WinSCardAPIWrapper: the PC/SC calls of winscard.dll that the desktop program makes.
using System;
using System.Runtime.InteropServices;

namespace GS.SCard
{
    /// <summary>
    /// P/Invoke declarations of the PC/SC (winscard.dll) functions the desktop program calls
    /// </summary>
    public static class WinSCardAPIWrapper
    {
        [DllImport("winscard.dll")]
        public static extern int SCardEstablishContext(uint dwScope, IntPtr pvReserved1, IntPtr pvReserved2, out IntPtr phContext);

        /// <summary>
        /// Lists the reader names as a multi-string (names ending in '\0', one more '\0' at the end);
        /// with a null mszReaders, pcchReaders returns the length needed in characters.
        /// </summary>
        [DllImport("winscard.dll", EntryPoint = "SCardListReadersW", CharSet = CharSet.Unicode)]
        public static extern int SCardListReaders(IntPtr hContext, string mszGroups, [Out] char[] mszReaders, ref int pcchReaders);

        [DllImport("winscard.dll", EntryPoint = "SCardConnectW", CharSet = CharSet.Unicode)]
        public static extern int SCardConnect(IntPtr hContext, string szReader, uint dwShareMode, uint dwPreferredProtocols, out IntPtr phCard, out uint pdwActiveProtocol);

        [DllImport("winscard.dll")]
        public static extern int SCardTransmit(IntPtr hCard, ref SCARD_IO_REQUEST pioSendPci, byte[] pbSendBuffer, int cbSendLength, IntPtr pioRecvPci, [Out] byte[] pbRecvBuffer, ref int pcbRecvLength);

        [DllImport("winscard.dll")]
        public static extern int SCardDisconnect(IntPtr hCard, uint dwDisposition);

        [DllImport("winscard.dll")]
        public static extern int SCardReleaseContext(IntPtr hContext);
    }
}
