using GS.SCard;
using UaidReader.Abstraction;
using System;
using System.Threading.Tasks;

namespace UaidReader.Desktop.Scard
{
    /// <summary>
    /// A PC/SC reader. Refresh connects to the card in the reader; Connection is null until a
    /// Refresh has found a card.
    /// </summary>
    class CardReaderDevice : ICardReaderDevice
    {
        const uint SCARD_SCOPE_USER = 0;
        const uint SCARD_SHARE_SHARED = 2;
        const uint SCARD_PROTOCOL_T0_OR_T1 = 3;

        IntPtr context;
        Connection connection;

        public event EventHandler<EventArgs> Connected;

        public event EventHandler<EventArgs> Disconnected;

        public bool IsReady
        {
            get
            {
                return this.connection != null;
            }
        }

        public IConnection Connection
        {
            get
            {
                return this.connection;
            }
        }

        public string Name { get; private set; }

        public Task<bool> InitializeAsync(string deviceName)
        {
            this.Name = deviceName;
            return Task.FromResult(true);
        }

        /// <summary>
        /// Ends the previous connection and its context, then connects to the card in the reader
        /// in a new context, shared, with T=0 or T=1.
        /// </summary>
        public void Refresh()
        {
            if (this.connection != null)
            {
                this.connection.Disconnect();
                this.connection = null;
                this.Disconnected?.Invoke(this, EventArgs.Empty);
            }

            if (this.context != IntPtr.Zero)
            {
                WinSCardAPIWrapper.SCardReleaseContext(this.context);
                this.context = IntPtr.Zero;
            }

            if (WinSCardAPIWrapper.SCardEstablishContext(SCARD_SCOPE_USER, IntPtr.Zero, IntPtr.Zero, out this.context) != NativeMethods.ERROR_SUCCESS)
            {
                this.context = IntPtr.Zero;
                return;
            }

            IntPtr card;
            uint activeProtocol;
            if (WinSCardAPIWrapper.SCardConnect(this.context, this.Name, SCARD_SHARE_SHARED, SCARD_PROTOCOL_T0_OR_T1, out card, out activeProtocol) == NativeMethods.ERROR_SUCCESS)
            {
                this.connection = new Connection(card, activeProtocol);
                this.Connected?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
