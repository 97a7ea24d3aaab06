namespace UaidReader.Droid.SmartCardDroid
{
    using System;
    using System.Threading.Tasks;

    using global::Android.App;
    using global::Android.Content;
    using global::Android.Nfc;
    using UaidReader.Abstraction;
    using UaidReader.Desktop.Scard;

    /// <summary>
    /// The ICardReaderDevice implementation for Android.
    /// </summary>
    internal class CardReaderDevice : ICardReaderDevice
    {
        /// <summary>
        /// Need to hold onto to the NfcAdapter so that it can be disabled in Stop.
        /// </summary>
        private NfcAdapter nfcAdapter;

        /// <summary>
        /// Allow the NFC adapter to start receiving messages.
        /// </summary>
        private Activity activity;

        /// <summary>
        /// Used to determine whether the object has been disposed.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Initializes a new instance of the CardReaderDevice class.
        /// </summary>
        /// <param name="nfcAdapter">The Android NFC adapter.</param>
        public CardReaderDevice(NfcAdapter nfcAdapter)
        {
            this.nfcAdapter = nfcAdapter;
            this.Connection = new Connection();
        }

        /// <summary>
        /// Initializes a new instance of the CardReaderDevice class.
        /// </summary>
        /// <param name="activity">The current activity.</param>
        /// <param name="nfcAdapter">The Android NFC adapter.</param>
        public CardReaderDevice(Activity activity, NfcAdapter nfcAdapter)
            : this(nfcAdapter)
        {
            this.activity = activity;
        }

        /// <summary>
        /// Occurs when a connection is detected.
        /// </summary>
        public event EventHandler<EventArgs> Connected;

        /// <summary>
        /// Occurs when a connection is lost.
        /// </summary>
        public event EventHandler<EventArgs> Disconnected;

        /// <summary>
        /// Gets the connection.
        /// </summary>
        public IConnection Connection { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the device is ready.
        /// </summary>
        public bool IsReady
        {
            get
            {
                if (this.nfcAdapter.IsEnabled)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Gets the name of the device.
        /// </summary>
        public string Name
        {
            // Returns the adapter's Java class name, or null when there is no adapter.
            get { return this.nfcAdapter?.Class?.Name; }
        }

        /// <summary>
        /// Restarts the reader sub system.
        /// </summary>
        public void Refresh()
        {
            // The old connection is disconnected before it is replaced, so it is not left open
            // once the property points elsewhere.
            this.Connection.Disconnect();
            this.Connection = new Desktop.Scard.Connection();
        }

        /// <summary>
        /// The NFC adapter is the one reader, so there is nothing to open by name.
        /// </summary>
        /// <param name="deviceName">The name of the device, not used.</param>
        public Task<bool> InitializeAsync(string deviceName)
        {
            return Task.FromResult(this.nfcAdapter != null);
        }

        /// <summary>
        /// Start listening for cards over NFC.
        /// </summary>
        public void Start()
        {
            // Does nothing when NFC is switched off, so cards are never routed in that state.
            if (!this.nfcAdapter.IsEnabled)
            {
                return;
            }

            // Start and Stop use the activity from the two-argument constructor. Foreground
            // dispatch must be enabled while that activity is in the foreground and disabled
            // before it pauses.
            var pendingIntent = PendingIntent.GetActivity(
                this.activity,
                0,
                new Intent(this.activity, this.activity.Class).AddFlags(ActivityFlags.SingleTop),
                0);

            var intentFilter = new IntentFilter("android.nfc.action.TAG_DISCOVERED");
            string[] techList = new string[] { "android.nfc.tech.NfcA", "android.nfc.tech.NfcB", "android.nfc.tech.IsoDep" };

            this.nfcAdapter.EnableForegroundDispatch(
                this.activity,
                pendingIntent,
                new IntentFilter[] { intentFilter },
                new string[][] { techList });
        }

        /// <summary>
        /// Stop listening for cards over NFC.
        /// </summary>
        public void Stop()
        {
            // With NFC switched off this returns without disabling the dispatch.
            if (!this.nfcAdapter.IsEnabled)
            {
                return;
            }

            this.nfcAdapter.DisableForegroundDispatch(this.activity);
        }

        /// <summary>
        /// Clean up unmanaged resource.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Clean up unmanaged resource.
        /// </summary>
        /// <param name="disposing">Whether the method is called as a result of disposing the object.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Repeat calls are no-ops once the flag is set.
            if (this.disposed)
            {
                return;
            }

            // The adapter wrapper is released only on an explicit Dispose, not from a finalizer.
            if (disposing)
            {
                this.nfcAdapter.Dispose();
            }

            this.disposed = true;
        }
    }
}
