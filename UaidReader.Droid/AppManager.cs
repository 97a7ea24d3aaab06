/*
 * Keeps one lazily created instance that holds app-wide state, such as the card reader device, the
 * core object and the current page, which other code assigns and reads through Instance.
 */
using UaidReader.Abstraction;
using UaidReader.Common;
using UaidReader.Implementation;
using UaidReader.Droid.Common;
using UaidReader.Droid.Notifications;
using UaidReader.Droid.SmartCardDroid;

namespace UaidReader.Droid
{
    internal sealed class AppManager
    {
        private AppManager()
        {
        }


        /// <summary>
        /// Volatile, so a thread that skips the lock after the first null check still sees a fully
        /// constructed object.
        /// </summary>
        private static volatile AppManager instance;
        private static object syncRoot = new object();
        public static AppManager Instance
        {
            get
            {
                // The outer test avoids locking once the instance exists; the inner test stops two
                // threads that both saw null from each creating one.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null) instance = new AppManager();
                    }
                }

                return instance;
            }
        }

        public MessageContext MessageContext { get; internal set; }

        public CardReaderDevice Device { get; internal set; }

        internal AppCore AppCore {get;set;}

        internal CardReaderManager CardReaderManager { get; set; }

        internal bool HasNfcTag { get; set; }

        /// <summary>
        /// Reads through AppCore, so it throws NullReferenceException until AppCore has been
        /// assigned.
        /// </summary>
        internal IPassport Passport { get { return AppCore.Passport; } }

        internal AccessType AccessType { get; set; }

        internal PageType CurrentPage { get; set; }
    }
}
