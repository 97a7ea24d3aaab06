// Stand-in for Android (Android.Nfc, Android.Nfc.Tech): the NFC adapter with foreground dispatch, and
// tags whose IsoDep hands each APDU to the card held to the phone until it is taken away.
using System;
using Android.App;
using Android.Content;

namespace Android.Nfc
{
    public class NfcAdapter : Java.Lang.Object
    {
        public const string ExtraTag = "android.nfc.extra.TAG";

        private Activity dispatchActivity;

        private PendingIntent dispatchIntent;

        private Tag tag;

        public bool IsEnabled { get; internal set; } = true;

        public static NfcAdapter GetDefaultAdapter(Context context)
        {
            return context.Os.Nfc;
        }

        public void EnableForegroundDispatch(Activity activity, PendingIntent intent, IntentFilter[] filters, string[][] techLists)
        {
            this.dispatchActivity = activity;
            this.dispatchIntent = intent;
        }

        public void DisableForegroundDispatch(Activity activity)
        {
            if (this.dispatchActivity == activity)
            {
                this.dispatchActivity = null;
            }
        }

        /// <summary>
        /// A card comes to the phone: while NFC is on and an activity has foreground dispatch, the
        /// tag reaches its OnNewIntent, between OnPause and OnResume as on Android.
        /// </summary>
        internal void Discover(Func<byte[], byte[]> card)
        {
            this.Remove();
            this.tag = new Tag(card);
            Activity activity = this.dispatchActivity;
            if (!this.IsEnabled || activity == null)
            {
                return;
            }

            this.dispatchIntent.Intent.PutExtra(ExtraTag, this.tag);
            activity.PerformPause();
            activity.PerformNewIntent(this.dispatchIntent.Intent);
            activity.PerformResume();
        }

        /// <summary>
        /// The card is taken away: its tag is lost.
        /// </summary>
        internal void Remove()
        {
            if (this.tag != null)
            {
                this.tag.Lost = true;
            }

            this.tag = null;
        }
    }

    public class Tag : Java.Lang.Object
    {
        internal readonly Func<byte[], byte[]> Card;

        internal bool Lost;

        internal Tag(Func<byte[], byte[]> card)
        {
            this.Card = card;
        }

        public string[] GetTechList()
        {
            return new[] { "android.nfc.tech.IsoDep", "android.nfc.tech.NfcA" };
        }
    }

    public class TagLostException : Java.Lang.Exception
    {
        public TagLostException()
            : base("Tag was lost.")
        {
        }
    }
}

namespace Android.Nfc.Tech
{
    public class IsoDep : Java.Lang.Object
    {
        internal int Timeout;

        private readonly Tag tag;

        private IsoDep(Tag tag)
        {
            this.tag = tag;
        }

        public static IsoDep Get(Tag tag)
        {
            return new IsoDep(tag);
        }

        public void Connect()
        {
            if (this.tag.Lost)
            {
                throw new TagLostException();
            }
        }

        public void SetTimeout(int timeout)
        {
            this.Timeout = timeout;
        }

        public byte[] Transceive(byte[] data)
        {
            if (this.tag.Lost)
            {
                throw new TagLostException();
            }

            return this.tag.Card(data);
        }

        public void Close()
        {
        }
    }
}
