using System;
using System.Threading.Tasks;

namespace UaidReader.Abstraction
{
    /// <summary>
    /// Represents smart card reader device
    /// </summary>
    public interface ICardReaderDevice
    {
        /// <summary>
        /// Check if card reader initialized
        /// </summary>
        bool IsReady { get; }
        /// <summary>
        /// <see cref="IConnection"/>
        /// </summary>
        IConnection Connection { get; }

        /// <summary>
        /// Raised when the device gets a connection, so subscribers can start using Connection; the
        /// EventArgs carry no data.
        /// </summary>
        event EventHandler<EventArgs> Connected;

        /// <summary>
        /// Raised when the connection is lost; anything holding the IConnection from Connection
        /// should stop transmitting after this.
        /// </summary>
        event EventHandler<EventArgs> Disconnected;

        /// <summary>
        /// Initializes card reader
        /// </summary>
        /// <param name="deviceName">card reader device name</param>
        /// <returns></returns>
        Task<bool> InitializeAsync(string deviceName);

        /// <summary>
        /// Refreshes card reader device
        /// </summary>
        void Refresh();

        /// <summary>
        /// Card reader device name
        /// </summary>
        string Name { get; }
    }
}
