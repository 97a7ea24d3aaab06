// Stand-in for the ID card chip: the card side of ICAO 9303-11 secure messaging.
using System.Linq;
using static IdCard.CardCrypto;

namespace IdCard
{
    /// <summary>
    /// An open secure messaging session: AES after PACE, 3DES after BAC.
    /// </summary>
    internal class SecureMessaging
    {
        private readonly bool aes;

        private readonly byte[] encKey;

        private readonly byte[] macKey;

        private readonly byte[] ssc;

        public SecureMessaging(bool aes, byte[] encKey, byte[] macKey, byte[] ssc, int reference)
        {
            this.aes = aes;
            this.encKey = encKey;
            this.macKey = macKey;
            this.ssc = ssc;
            this.Reference = reference;
        }

        /// <summary>
        /// Gets the password reference that opened the session (01 for BAC).
        /// </summary>
        public int Reference { get; }

        private int Block
        {
            get { return this.aes ? 16 : 8; }
        }

        /// <summary>
        /// Checks a protected command; returns its plain data, or null when the MAC is wrong or missing.
        /// </summary>
        public byte[] Unwrap(byte[] apdu, out int le)
        {
            this.Increment();
            le = 0;
            byte[] body = apdu.Length > 5 ? apdu[5..(5 + apdu[4])] : new byte[0];
            var items = Parse(body);
            byte[] mac = items.Where(x => x.Tag == 0x8E).Select(x => x.Value).FirstOrDefault();
            byte[] objects = Concat(items.Where(x => x.Tag != 0x8E).Select(x => body[x.Start..x.End]).ToArray());
            byte[] input = Concat(this.ssc, Pad(apdu[..4], this.Block), objects);
            if (mac == null || !Mac(this.aes, this.macKey, Pad(input, this.Block)).SequenceEqual(mac))
            {
                return null;
            }

            byte[] do97 = items.Where(x => x.Tag == 0x97).Select(x => x.Value).FirstOrDefault();
            byte[] do87 = items.Where(x => x.Tag == 0x87).Select(x => x.Value).FirstOrDefault();
            le = do97 == null ? 0 : do97[0] == 0 ? 256 : do97[0];
            return do87 == null ? new byte[0] : Unpad(Cbc(this.aes, false, this.encKey, this.Iv(), do87[1..]));
        }

        /// <summary>
        /// Builds the protected response: DO87 (with data), DO99, DO8E, then SW1 SW2.
        /// </summary>
        public byte[] Wrap(byte[] data, int sw)
        {
            this.Increment();
            byte[] do87 = data == null || data.Length == 0 ? new byte[0]
                : Tlv(0x87, new byte[] { 1 }, Cbc(this.aes, true, this.encKey, this.Iv(), Pad(data, this.Block)));
            byte[] do99 = { 0x99, 0x02, (byte)(sw >> 8), (byte)sw };
            byte[] mac = Mac(this.aes, this.macKey, Pad(Concat(this.ssc, do87, do99), this.Block));
            return Concat(do87, do99, new byte[] { 0x8E, 0x08 }, mac, do99[2..]);
        }

        /// <summary>
        /// AES: the SSC encrypted with the encryption key; 3DES: zeros.
        /// </summary>
        private byte[] Iv()
        {
            return this.aes ? Cbc(true, true, this.encKey, new byte[16], this.ssc) : new byte[8];
        }

        private void Increment()
        {
            for (int i = this.ssc.Length - 1; i >= 0; i--)
            {
                if (++this.ssc[i] != 0)
                {
                    break;
                }
            }
        }
    }
}
