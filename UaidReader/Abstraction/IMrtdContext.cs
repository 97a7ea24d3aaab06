/*
 * Gathers the app's work with a smart card into one contract: initialize with an access string and
 * access type, scan, change PIN/PUK, and read the Passport property.
 */
using System;
using System.Threading.Tasks;
using UaidReader.Common;

namespace UaidReader.Abstraction
{
    /// <summary>
    /// Provides interaction between an app and a smart card
    /// </summary>
    public interface IMrtdContext
    {
        IPassport Passport { get; }
        Task<bool> InitializeAsync(string accessString, AccessType accessType);
        Task<bool> ScanAsync();
        /// <summary>
        /// These six events each mark one access-control or authentication stage as done; plain
        /// EventArgs carry no stage result.
        /// </summary>
        event EventHandler<EventArgs> BasicAccessControlComplite;
        event EventHandler<EventArgs> ExtendedAccessControlComplite;
        event EventHandler<EventArgs> ChipAuthenticationComplite;
        event EventHandler<EventArgs> TerminalAuthenticationComplite;
        event EventHandler<EventArgs> PassiveAuthenticationComplite;
        event EventHandler<EventArgs> ActiveAuthenticationComplite;
        Task<bool> ChangePinPuk(string pin, string puk, AccessType accessType);
    }
}
