using System;
using System.Threading.Tasks;

namespace UaidReader.Abstraction
{
    /// <summary>
    /// Represents contact with smart card
    /// </summary>
    public interface IConnection
    {
        /// <summary>
        /// Transmits data between the device and the card
        /// </summary>
        /// <param name="sendBuffer">transmited bytes array</param>
        /// <returns>incoming bytes array</returns>
        byte[] Transmit(byte[] sendBuffer);
        /// <summary>
        /// Transmits data between the device and the card asynchronously
        /// </summary>
        /// <param name="sendBuffer">transmited bytes array</param>
        /// <returns>incoming bytes array</returns>
        Task<byte[]> TransmitAsync(byte[] sendBuffer);
        /// <summary>
        /// Ends the contact with the card; Transmit and TransmitAsync belong to a live connection,
        /// so call this only after the last exchange has finished.
        /// </summary>
        void Disconnect();

        /// <summary>
        /// Connection context
        /// </summary>
        IntPtr Context { get; }
    }
}
