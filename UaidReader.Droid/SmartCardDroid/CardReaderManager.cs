/*
 * Presents the phone's NFC hardware as a card reader. InitializeAsync must run first: it fetches
 * the default NFC adapter and, when one exists, builds a one-item device list wrapping that
 * adapter. Without an adapter it returns false and Devices stays null. The work is synchronous, so
 * the returned tasks are already completed.
 */
namespace UaidReader.Droid.SmartCardDroid
{
    using Android.Nfc;
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using UaidReader.Abstraction;

    internal class CardReaderManager : ICardReaderManager
    {
        private NfcAdapter nfcAdapter;
        private bool disposed;
        private Android.App.Activity activity;
        private List<CardReaderDevice> devices;

        /// <summary>
        /// Добавление вторичного считывателя.
        /// </summary>
        public event EventHandler<ICardReaderDevice> DeviceAdded;

        /// <summary>
        /// Событие удаления вторичного считывателя.
        /// </summary>
        public event EventHandler<ICardReaderDevice> DeviceRemoved;

        public CardReaderManager(Android.App.Activity activity)
        {
            if (activity == null)
            {
                throw new ArgumentNullException("activity");
            }
            this.activity = activity;

        }

        /// <summary>
        /// Инициализирует менеджер считывателя.
        /// </summary>
        public Task<bool> InitializeAsync()
        {
            // GetDefaultAdapter returns null when the device has no NFC hardware.
            nfcAdapter = NfcAdapter.GetDefaultAdapter(activity);
            if (nfcAdapter == null)
            {
                return Task.FromResult(false);
            }

            devices = new List<CardReaderDevice>();
            devices.Add(new CardReaderDevice(activity, nfcAdapter));

            return Task.FromResult(true);
        }

        /// <summary>
        /// Список считывателей.
        /// </summary>
        public IEnumerable<ICardReaderDevice> Devices
        {
            get
            {
                // Null until InitializeAsync succeeds; the list itself is returned, not a copy.
                return this.devices;
            }
        }
    }
}
