using System;
using System.Threading.Tasks;
using UaidReader.Abstraction;
using UaidReader.Common;

namespace UaidReader.Implementation
{
    public class MrtdContext : IMrtdContext
    {
        public MrtdContext(IConnection connection, ICryptoProvider cryptoProvider, IDataGroupContext dataGroupContext, IVerificationContext verificationContext)
        {
        }

        public IPassport Passport { get; private set; }

        public event EventHandler<EventArgs> BasicAccessControlComplite;
        public event EventHandler<EventArgs> ExtendedAccessControlComplite;
        public event EventHandler<EventArgs> ChipAuthenticationComplite;
        public event EventHandler<EventArgs> TerminalAuthenticationComplite;
        public event EventHandler<EventArgs> PassiveAuthenticationComplite;
        public event EventHandler<EventArgs> ActiveAuthenticationComplite;

        public Task<bool> InitializeAsync(string accessString, AccessType accessType) { throw new NotImplementedException(); }
        public Task<bool> ScanAsync() { throw new NotImplementedException(); }
        public Task<bool> ChangePinPuk(string pin, string puk, AccessType accessType) { throw new NotImplementedException(); }
    }
}
