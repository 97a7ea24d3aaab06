/*
 * Opens an ID card session and keeps what it produced. InitializeAsync starts the reader manager
 * and relays its device events as this object's own. CheckCardAsync opens the card over a given
 * connection with a secret. ScanAsync and ChangePinPuk then work through the context that the
 * opening created. That context and the access type are kept only after a successful opening, so
 * ScanAsync and ChangePinPuk need a successful CheckCardAsync first. A failed opening shows an
 * error message that names the rejected secret.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UaidReader.Abstraction;
using UaidReader.Common;

namespace UaidReader.Implementation
{
    /// <summary>
    /// Joins the card reader, the card context and the messages the programs show
    /// </summary>
    public class AppCore : IAppCore
    {
        /// <summary>
        /// Secret name used in the error text, by access type; both MRZ types share one name, and a
        /// type without an entry gets the general message that the type does not open the card.
        /// </summary>
        private static readonly Dictionary<AccessType, string> SecretNames = new Dictionary<AccessType, string>
        {
            { AccessType.BacMrz, "MRZ" },
            { AccessType.PaceMrz, "MRZ" },
            { AccessType.PaceCan, "CAN" },
            { AccessType.PacePin1, "PIN1" },
            { AccessType.PacePin2, "PIN2" },
            { AccessType.PacePuk1, "PUK1" },
            { AccessType.PacePuk2, "PUK2" }
        };

        private ICardReaderManager cardReaderManager;
        private ICryptoProvider cryptoProvider;
        private IFileSystemProvider fileSystemProvider;
        private IDataGroupContext dataGroupContext;
        private IMessageContext messageContext;
        private IVerificationContext verificationContext;
        /// <summary>
        /// Set by CheckCardAsync only when the card opened, and null until then.
        /// </summary>
        private IMrtdContext mrtdContext;

        public AppCore(
            ICardReaderManager cardReaderManager,
            ICryptoProvider cryptoProvider,
            IFileSystemProvider fileSystemProvider,
            IDataGroupContext dataGroupContext,
            IMessageContext messageContext,
            IVerificationContext verificationContext)
        {
            this.cardReaderManager = cardReaderManager;
            this.cryptoProvider = cryptoProvider;
            this.fileSystemProvider = fileSystemProvider;
            this.dataGroupContext = dataGroupContext;
            this.messageContext = messageContext;
            this.verificationContext = verificationContext;
        }

        public event EventHandler<ICardReaderDevice> DeviceAdded;

        public event EventHandler<ICardReaderDevice> DeviceRemoved;

        public IEnumerable<ICardReaderDevice> CardReaderDevices
        {
            get
            {
                // A manager without a device list yields an empty sequence instead of null.
                return this.cardReaderManager.Devices ?? Enumerable.Empty<ICardReaderDevice>();
            }
        }

        public IPassport Passport { get; private set; }

        public AccessType AccessType { get; private set; }

        /// <summary>
        /// Initializes the card reader manager and relays its device events
        /// </summary>
        public Task<bool> InitializeAsync()
        {
            // Each call adds another pair of relaying handlers, so events reach subscribers once
            // per call made; the relayed sender is this object, not the manager.
            this.cardReaderManager.DeviceAdded += (sender, device) => this.DeviceAdded?.Invoke(this, device);
            this.cardReaderManager.DeviceRemoved += (sender, device) => this.DeviceRemoved?.Invoke(this, device);
            return this.cardReaderManager.InitializeAsync();
        }

        public async Task<bool> CheckCardAsync(IConnection connection, string accessString, AccessType accessType)
        {
            // A new context is built for each attempt, and a failed attempt leaves the previous
            // context and AccessType in place.
            var context = new MrtdContext(connection, this.cryptoProvider, this.dataGroupContext, this.verificationContext);
            if (await context.InitializeAsync(accessString, accessType))
            {
                this.mrtdContext = context;
                this.AccessType = accessType;
                return true;
            }

            string secretName;
            // When the access type has a secret name, the message says that secret is wrong;
            // otherwise it says this access type does not open the ID card.
            this.messageContext.ShowErrorMessage(
                "Помилка доступу",
                SecretNames.TryGetValue(accessType, out secretName)
                    ? string.Format("Невірний {0}", secretName)
                    : "Цей тип доступу не відкриває ID-картку");
            return false;
        }

        public async Task<IPassport> ScanAsync()
        {
            // When the context's scan reports false, the Passport from an earlier scan is returned
            // unchanged.
            if (await this.mrtdContext.ScanAsync())
            {
                this.Passport = this.mrtdContext.Passport;
            }

            return this.Passport;
        }

        public Task<bool> ChangePinPuk(string pin, string puk, AccessType accessType)
        {
            return this.mrtdContext.ChangePinPuk(pin, puk, accessType);
        }
    }
}
