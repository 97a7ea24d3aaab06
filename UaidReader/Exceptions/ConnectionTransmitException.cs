using System;

namespace UaidReader.Exceptions
{
    /// <summary>
    /// Raised when an APDU can't be exchanged with the card
    /// </summary>
    public class ConnectionTransmitException : Exception
    {
        public ConnectionTransmitException()
        {
        }

        public ConnectionTransmitException(string message) : base(message)
        {
        }
    }
}
