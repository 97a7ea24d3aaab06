// Stand-in for the ID card chip: answers APDUs with PACE, BAC and secure messaging over data read from a JSON file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Org.BouncyCastle.Asn1.TeleTrust;
using Org.BouncyCastle.Asn1.X9;
using Org.BouncyCastle.Crypto.Digests;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Math.EC;
using Org.BouncyCastle.Security;
using static IdCard.CardCrypto;

namespace IdCard
{
    /// <summary>
    /// The chip of a Ukrainian ID card: EF.CardAccess, EF.COM, EF.SOD and DG1, 2, 7, 11, 12, 13 of the LDS
    /// application, reached by PACE (generic mapping, brainpoolP256r1, AES-128) or BAC, read under secure messaging.
    /// </summary>
    public class IdCardChip
    {
        private static readonly byte[] PaceOid = { 0x04, 0x00, 0x7F, 0x00, 0x07, 0x02, 0x02, 0x04, 0x02, 0x02 };

        private static readonly byte[] Aid = { 0xA0, 0x00, 0x00, 0x02, 0x47, 0x10, 0x01 };

        private static readonly X9ECParameters Curve = TeleTrusTNamedCurves.GetByName("brainpoolP256r1");

        private readonly SecureRandom random = new SecureRandom();

        private readonly Dictionary<int, byte[]> files = new Dictionary<int, byte[]>();

        private int selected = -1;

        private SecureMessaging session;

        /// <summary>
        /// PACE state: the reference and password set by MSE, the step done, nonce, keys and points.
        /// </summary>
        private int paceReference;

        private byte[] password;

        private int paceStep;

        private byte[] nonce;

        private ECPoint generator;

        private ECPoint cardKey;

        private ECPoint terminalKey;

        private byte[] encKey;

        private byte[] macKey;

        /// <summary>
        /// RND.ICC of the last GET CHALLENGE, for BAC.
        /// </summary>
        private byte[] challenge;

        private IdCardChip(CardData data)
        {
            this.Data = data;
            byte[] photo = File.ReadAllBytes(data.Photo);
            byte[][] groups =
            {
                Tlv(0x61, Tlv(0x5F1F, Text(string.Concat(data.Mrz)))),
                Tlv(0x75, Tlv(0x7F61, Tlv(0x02, new byte[] { 1 }), Tlv(0x7F60, Tlv(0x5F2E, photo)))),
                Tlv(0x67, Tlv(0x02, new byte[] { 1 }), Tlv(0x5F43, File.ReadAllBytes(data.Signature))),
                Tlv(
                    0x6B,
                    Tlv(0x5F0E, Text(data.LastNameNative + "<<" + data.FirstNameNative + "<" + data.MiddleName)),
                    Tlv(0x5F10, Text(data.RegistryNumber)),
                    Tlv(0x5F11, Text(data.PlaceOfBirth))),
                Tlv(0x6C, Tlv(0x5F19, Text(data.Authority)), Tlv(0x5F26, Text(data.IssueDate))),
                Tlv(
                    0x6D,
                    new[] { Tlv(0x04, photo) }
                        .Concat(data.Registrations.Select(r => Tlv(0x71, Tlv(0x5F26, Text(r.Date)), Tlv(0x5F42, Text(r.Value)))))
                        .Concat(data.Marriages.Select(m => Tlv(0x72, Tlv(0x5F26, Text(m.Date)), Tlv(0x5F1A, Text(m.Value)))))
                        .ToArray())
            };
            int[] fids = { 0x0101, 0x0102, 0x0107, 0x010B, 0x010C, 0x010D };
            for (int i = 0; i < fids.Length; i++)
            {
                this.files[fids[i]] = groups[i];
            }

            this.files[0x011C] = Concat(new byte[] { 0x31, 0x14, 0x30, 0x12, 0x06, 0x0A }, PaceOid, new byte[] { 0x02, 0x01, 0x02, 0x02, 0x01, 0x0D });
            this.files[0x011E] = Tlv(0x60, Tlv(0x5F01, Text("0107")), Tlv(0x5F36, Text("040000")), Tlv(0x5C, new byte[] { 0x61, 0x75, 0x67, 0x6B, 0x6C, 0x6D }));
            // EF.SOD here is only tag 77 around one SHA-256 hash per data group, in DG1, 2, 7, 11,
            // 12, 13 order. It carries no signature and no certificate. On a real chip, EF.SOD
            // holds a signed CMS structure with the security object.
            this.files[0x011D] = Tlv(0x77, groups.Select(g => Tlv(0x04, Hash(new Sha256Digest(), g))).ToArray());
        }

        /// <summary>
        /// Gets the holder record; a PIN or PUK changed on the card is changed here too.
        /// </summary>
        public CardData Data { get; }

        /// <summary>
        /// Builds the card from its JSON file.
        /// </summary>
        public static IdCardChip Load(string jsonPath)
        {
            return new IdCardChip(CardData.Load(jsonPath));
        }

        /// <summary>
        /// Answers one command APDU with the response data followed by SW1 SW2.
        /// </summary>
        public byte[] Transmit(byte[] apdu)
        {
            byte ins = apdu[1];
            if (apdu[0] == 0x0C)
            {
                SecureMessaging current = this.session;
                int le = 0;
                byte[] plain = current == null ? null : current.Unwrap(apdu, out le);
                if (plain == null)
                {
                    this.session = null;
                    return Status(0x6988);
                }

                var (result, sw) = ins == 0xA4 || ins == 0xB0 || ins == 0x2C ? this.Process(apdu, plain, le, true) : (null, 0x6D00);
                return current.Wrap(result, sw);
            }

            if (apdu[0] != 0x00 && apdu[0] != 0x10)
            {
                return Status(0x6E00);
            }

            byte[] data = apdu.Length > 5 ? apdu[5..(5 + apdu[4])] : new byte[0];
            int plainLe = apdu.Length == 5 ? apdu[4] : apdu.Length > 5 + data.Length ? apdu[5 + data.Length] : -1;
            bool cardAccess = ins == 0xB0 && this.selected == 0x011C;
            if (ins != 0xA4 && ins != 0x84 && ins != 0x22 && ins != 0x86 && ins != 0x82 && !cardAccess)
            {
                this.session = null;
            }

            var (response, status) = this.Process(apdu, data, plainLe == 0 ? 256 : Math.Max(plainLe, 0), false);
            return Concat(response ?? new byte[0], Status(status));
        }

        private static byte[] Text(string text)
        {
            return Encoding.UTF8.GetBytes(text);
        }

        private static byte[] Status(int sw)
        {
            return new[] { (byte)(sw >> 8), (byte)sw };
        }

        private (byte[], int) Process(byte[] apdu, byte[] data, int le, bool secure)
        {
            switch (apdu[1])
            {
                case 0xA4:
                    return (null, this.Select(apdu[2], data));
                case 0xB0:
                    return this.ReadBinary((apdu[2] << 8) | apdu[3], le, secure);
                case 0x2C:
                    return (null, secure ? this.ResetRetryCounter(apdu[2], apdu[3], data) : 0x6982);
                case 0x84:
                    this.challenge = this.RandomBytes(8);
                    return (this.challenge, 0x9000);
                case 0x22:
                    return (null, this.SetAt(apdu[2], apdu[3], data));
                case 0x86:
                    return this.GeneralAuthenticate(data);
                case 0x82:
                    return this.ExternalAuthenticate(data);
                default:
                    return (null, 0x6D00);
            }
        }

        private int Select(byte p1, byte[] data)
        {
            if (p1 == 0x04)
            {
                return data.SequenceEqual(Aid) ? 0x9000 : 0x6A82;
            }

            int fid = data.Length == 2 ? (data[0] << 8) | data[1] : -1;
            if (p1 != 0x02 || !this.files.ContainsKey(fid))
            {
                return 0x6A82;
            }

            this.selected = fid;
            return 0x9000;
        }

        private (byte[], int) ReadBinary(int offset, int le, bool secure)
        {
            if (!this.files.TryGetValue(this.selected, out byte[] file))
            {
                return (null, 0x6A82);
            }

            if (!secure && this.selected != 0x011C)
            {
                return (null, 0x6982);
            }

            if (offset > file.Length)
            {
                return (null, 0x6B00);
            }

            return (file[offset..Math.Min(file.Length, offset + le)], 0x9000);
        }

        /// <summary>
        /// Sets PIN n or PUK n; only in a PACE session opened with PIN n or PUK n.
        /// </summary>
        private int ResetRetryCounter(byte p1, byte reference, byte[] data)
        {
            if (p1 != 0x02 || reference < 3 || reference > 6 || (reference - 1) / 2 != (this.session.Reference - 1) / 2)
            {
                return 0x6982;
            }

            string value = Encoding.ASCII.GetString(data);
            switch (reference)
            {
                case 3:
                    this.Data.Pin1 = value;
                    break;
                case 4:
                    this.Data.Puk1 = value;
                    break;
                case 5:
                    this.Data.Pin2 = value;
                    break;
                default:
                    this.Data.Puk2 = value;
                    break;
            }

            return 0x9000;
        }

        /// <summary>
        /// MSE:Set AT for PACE; ends any session.
        /// </summary>
        private int SetAt(byte p1, byte p2, byte[] data)
        {
            this.session = null;
            this.password = null;
            this.paceStep = 0;
            var items = Parse(data);
            byte[] oid = items.Where(x => x.Tag == 0x80).Select(x => x.Value).FirstOrDefault();
            byte[] reference = items.Where(x => x.Tag == 0x83).Select(x => x.Value).FirstOrDefault();
            if (p1 != 0xC1 || p2 != 0xA4 || oid == null || !oid.SequenceEqual(PaceOid) || reference == null || reference.Length != 1 || reference[0] < 1 || reference[0] > 6)
            {
                return 0x6A80;
            }

            string[] secrets = { this.Data.MrzKey, this.Data.Can, this.Data.Pin1, this.Data.Puk1, this.Data.Pin2, this.Data.Puk2 };
            byte[] secret = Encoding.ASCII.GetBytes(secrets[reference[0] - 1]);
            this.password = reference[0] == 1 ? Hash(new Sha1Digest(), secret) : secret;
            this.paceReference = reference[0];
            return 0x9000;
        }

        /// <summary>
        /// The four GENERAL AUTHENTICATE steps of PACE with generic mapping.
        /// </summary>
        private (byte[], int) GeneralAuthenticate(byte[] data)
        {
            var inner = Parse(Parse(data)[0].Value);
            int tag = inner.Count == 0 ? 0 : inner[0].Tag;
            if (this.password == null || tag != new[] { 0, 0x81, 0x83, 0x85 }[this.paceStep])
            {
                return (null, 0x6982);
            }

            this.paceStep++;
            byte[] value = tag == 0 ? null : inner[0].Value;
            switch (tag)
            {
                case 0:
                    this.nonce = this.RandomBytes(16);
                    byte[] key = Kdf(this.password, 3);
                    return (Dynamic(0x80, Cbc(true, true, key, new byte[16], this.nonce)), 0x9000);
                case 0x81:
                    BigInteger mapSecret = this.RandomKey();
                    ECPoint mapTerminal = Curve.Curve.DecodePoint(value);
                    this.generator = Curve.G.Multiply(new BigInteger(1, this.nonce)).Add(mapTerminal.Multiply(mapSecret)).Normalize();
                    return (Dynamic(0x82, Curve.G.Multiply(mapSecret).Normalize().GetEncoded(false)), 0x9000);
                case 0x83:
                    BigInteger secret = this.RandomKey();
                    this.terminalKey = Curve.Curve.DecodePoint(value);
                    this.cardKey = this.generator.Multiply(secret).Normalize();
                    byte[] shared = this.terminalKey.Multiply(secret).Normalize().AffineXCoord.GetEncoded();
                    this.encKey = Kdf(shared, 1);
                    this.macKey = Kdf(shared, 2);
                    return (Dynamic(0x84, this.cardKey.GetEncoded(false)), 0x9000);
                default:
                    // Nothing is counted on a failed PACE. The password is simply cleared, and a
                    // wrong token gives plain 6300 however often it happens. A real card lowers a
                    // retry counter for wrong PIN tries, reports the tries left in 63Cx and
                    // finally blocks the PIN, so here a wrong PIN can be tried without limit.
                    this.password = null;
                    if (!this.Token(this.cardKey).SequenceEqual(value))
                    {
                        return (null, 0x6300);
                    }

                    this.session = new SecureMessaging(true, this.encKey, this.macKey, new byte[16], this.paceReference);
                    return (Dynamic(0x86, this.Token(this.terminalKey)), 0x9000);
            }
        }

        /// <summary>
        /// BAC mutual authentication with the MRZ key; opens a 3DES session counted as opened with MRZ.
        /// </summary>
        private (byte[], int) ExternalAuthenticate(byte[] data)
        {
            byte[] rndIcc = this.challenge;
            this.challenge = null;
            byte[] seed = Hash(new Sha1Digest(), Encoding.ASCII.GetBytes(this.Data.MrzKey))[..16];
            byte[] enc = Kdf(seed, 1);
            byte[] mac = Kdf(seed, 2);
            if (rndIcc == null || data.Length != 40)
            {
                return (null, 0x6982);
            }

            byte[] plain = Cbc(false, false, enc, new byte[8], data[..32]);
            if (!Mac(false, mac, Pad(data[..32], 8)).SequenceEqual(data[32..]) || !plain[8..16].SequenceEqual(rndIcc))
            {
                return (null, 0x6300);
            }

            byte[] cardSeed = this.RandomBytes(16);
            byte[] cryptogram = Cbc(false, true, enc, new byte[8], Concat(rndIcc, plain[..8], cardSeed));
            byte[] sessionSeed = cardSeed.Select((b, i) => (byte)(b ^ plain[16 + i])).ToArray();
            byte[] ssc = Concat(rndIcc[4..], plain[4..8]);
            this.session = new SecureMessaging(false, Kdf(sessionSeed, 1), Kdf(sessionSeed, 2), ssc, 1);
            return (Concat(cryptogram, Mac(false, mac, Pad(cryptogram, 8))), 0x9000);
        }

        private static byte[] Dynamic(int tag, byte[] value)
        {
            return Tlv(0x7C, Tlv(tag, value));
        }

        /// <summary>
        /// Authentication token over the given ephemeral public key.
        /// </summary>
        private byte[] Token(ECPoint key)
        {
            byte[] input = Tlv(0x7F49, Tlv(0x06, PaceOid), Tlv(0x86, key.GetEncoded(false)));
            return Mac(true, this.macKey, input);
        }

        private byte[] RandomBytes(int count)
        {
            byte[] result = new byte[count];
            this.random.NextBytes(result);
            return result;
        }

        private BigInteger RandomKey()
        {
            BigInteger key;
            do
            {
                key = new BigInteger(Curve.N.BitLength, this.random);
            }
            while (key.SignValue == 0 || key.CompareTo(Curve.N) >= 0);
            return key;
        }
    }
}
