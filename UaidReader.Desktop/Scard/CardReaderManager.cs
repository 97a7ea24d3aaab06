using GS.SCard;
using UaidReader.Abstraction;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace UaidReader.Desktop.Scard
{
    /// <summary>
    /// Keeps a device for each PC/SC reader: it lists the readers at InitializeAsync and then on a
    /// timer, and raises DeviceAdded and DeviceRemoved as readers come and go.
    /// </summary>
    class CardReaderManager : ICardReaderManager
    {
        const uint SCARD_SCOPE_USER = 0;
        const int ListPeriod = 2000;

        List<CardReaderDevice> devices = new List<CardReaderDevice>();
        Timer timer;

        public event EventHandler<ICardReaderDevice> DeviceAdded;

        public event EventHandler<ICardReaderDevice> DeviceRemoved;

        public IEnumerable<ICardReaderDevice> Devices
        {
            get
            {
                lock (this.devices)
                {
                    return this.devices.ToArray();
                }
            }
        }

        public Task<bool> InitializeAsync()
        {
            this.Update(null);
            this.timer = new Timer(this.Update, null, ListPeriod, ListPeriod);
            return Task.FromResult(true);
        }

        /// <summary>
        /// Lists the readers again. The events are raised outside the lock, so a handler that waits
        /// for the UI thread can't block a UI thread reading Devices.
        /// </summary>
        void Update(object state)
        {
            List<string> names = ListReaders();
            var added = new List<CardReaderDevice>();
            var removed = new List<CardReaderDevice>();
            lock (this.devices)
            {
                removed.AddRange(this.devices.Where(d => !names.Contains(d.Name)));
                foreach (string name in names.Where(n => !this.devices.Any(d => d.Name == n)))
                {
                    var device = new CardReaderDevice();
                    device.InitializeAsync(name).Wait();
                    added.Add(device);
                }

                this.devices.RemoveAll(removed.Contains);
                this.devices.AddRange(added);
            }

            foreach (var device in removed)
            {
                this.DeviceRemoved?.Invoke(this, device);
            }

            foreach (var device in added)
            {
                this.DeviceAdded?.Invoke(this, device);
            }
        }

        /// <summary>
        /// The names of the readers attached now; none when PC/SC gives none or fails (Windows
        /// stops its smart card service while no reader is attached).
        /// </summary>
        static List<string> ListReaders()
        {
            IntPtr context;
            if (WinSCardAPIWrapper.SCardEstablishContext(SCARD_SCOPE_USER, IntPtr.Zero, IntPtr.Zero, out context) != NativeMethods.ERROR_SUCCESS)
            {
                return new List<string>();
            }

            try
            {
                int length = 0;
                if (WinSCardAPIWrapper.SCardListReaders(context, null, null, ref length) != NativeMethods.ERROR_SUCCESS)
                {
                    return new List<string>();
                }

                char[] readers = new char[length];
                if (WinSCardAPIWrapper.SCardListReaders(context, null, readers, ref length) != NativeMethods.ERROR_SUCCESS)
                {
                    return new List<string>();
                }

                return new string(readers, 0, length).Split(new[] { '\0' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            }
            finally
            {
                WinSCardAPIWrapper.SCardReleaseContext(context);
            }
        }
    }
}
