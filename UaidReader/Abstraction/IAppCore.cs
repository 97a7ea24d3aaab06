using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UaidReader.Common;

namespace UaidReader.Abstraction
{
    /// <summary>
    /// What the programs ask of the card: the readers, access, reading and the PIN/PUK change
    /// </summary>
    public interface IAppCore
    {
        event EventHandler<ICardReaderDevice> DeviceAdded;

        event EventHandler<ICardReaderDevice> DeviceRemoved;

        IEnumerable<ICardReaderDevice> CardReaderDevices { get; }

        /// <summary>
        /// The passport of the last ScanAsync
        /// </summary>
        IPassport Passport { get; }

        /// <summary>
        /// The access type of the last successful CheckCardAsync
        /// </summary>
        AccessType AccessType { get; }

        /// <summary>
        /// Opens the card on the connection with the secret; false, after an error message, when
        /// the card refuses it
        /// </summary>
        Task<bool> CheckCardAsync(IConnection connection, string accessString, AccessType accessType);

        /// <summary>
        /// Reads the card opened by CheckCardAsync
        /// </summary>
        Task<IPassport> ScanAsync();

        /// <summary>
        /// Sets the new PIN and PUK on the card opened with the PIN or PUK of accessType
        /// </summary>
        Task<bool> ChangePinPuk(string pin, string puk, AccessType accessType);
    }
}
