using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace UaidReader.Abstraction
{
    /// <summary>
    /// Manages list of card reader devices
    /// </summary>
    public interface ICardReaderManager
    {
        /// <summary>
        /// List of card reader devices
        /// </summary>
        IEnumerable<ICardReaderDevice> Devices { get; }

        /// <summary>
        /// Card reader manager initialization
        /// </summary>
        /// <returns>
        /// Returns initialization task
        /// </returns>
        Task<bool> InitializeAsync();

        /// <summary>
        /// Occurs when card reader device is added to the card reader devices list
        /// <remarks>Returns <see cref="ICardReaderDevice"/></remarks>
        /// </summary>
        event EventHandler<ICardReaderDevice> DeviceAdded;

        /// <summary>
        /// Occurs when card reader device is removed from the card reader devices list
        /// <remarks>Returns <see cref="ICardReaderDevice"/></remarks>
        /// </summary>
        event EventHandler<ICardReaderDevice> DeviceRemoved;
    }
}
