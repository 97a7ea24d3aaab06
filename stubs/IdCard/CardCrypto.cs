// Stand-in for the ID card chip: TLV and BouncyCastle primitives of the stand-in card.
using System.Collections.Generic;
using System.Linq;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Digests;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Macs;
using Org.BouncyCastle.Crypto.Modes;
using Org.BouncyCastle.Crypto.Parameters;

namespace IdCard
{
    /// <summary>
    /// TLV building and parsing, hashes, ciphers and MACs of the card side.
    /// </summary>
    internal static class CardCrypto
    {
        public static byte[] Concat(params byte[][] parts)
        {
            return parts.SelectMany(p => p).ToArray();
        }

        /// <summary>
        /// Builds a TLV with a one or two byte tag and a DER length.
        /// </summary>
        public static byte[] Tlv(int tag, params byte[][] parts)
        {
            byte[] value = Concat(parts);
            int n = value.Length;
            byte[] tagBytes = tag > 0xFF ? new[] { (byte)(tag >> 8), (byte)tag } : new[] { (byte)tag };
            byte[] length = n < 0x80 ? new[] { (byte)n } : n < 0x100 ? new byte[] { 0x81, (byte)n } : new byte[] { 0x82, (byte)(n >> 8), (byte)n };
            return Concat(tagBytes, length, value);
        }

        /// <summary>
        /// Splits data into one-byte-tag TLVs: tag, value and the bounds of the whole TLV.
        /// </summary>
        public static List<(int Tag, byte[] Value, int Start, int End)> Parse(byte[] data)
        {
            List<(int, byte[], int, int)> items = new List<(int, byte[], int, int)>();
            for (int i = 0; i < data.Length;)
            {
                int start = i;
                int tag = data[i++];
                int length = data[i++];
                if (length > 0x80)
                {
                    int count = length & 0x7F;
                    length = 0;
                    while (count-- > 0)
                    {
                        length = (length << 8) | data[i++];
                    }
                }

                items.Add((tag, data[i..(i + length)], start, i + length));
                i += length;
            }

            return items;
        }

        /// <summary>
        /// Padding method 2: 80 then zeros up to the block size.
        /// </summary>
        public static byte[] Pad(byte[] data, int block)
        {
            byte[] result = new byte[(data.Length / block + 1) * block];
            data.CopyTo(result, 0);
            result[data.Length] = 0x80;
            return result;
        }

        public static byte[] Unpad(byte[] data)
        {
            int n = data.Length - 1;
            while (data[n] == 0)
            {
                n--;
            }

            return data[..n];
        }

        public static byte[] Hash(IDigest digest, byte[] data)
        {
            byte[] result = new byte[digest.GetDigestSize()];
            digest.BlockUpdate(data, 0, data.Length);
            digest.DoFinal(result, 0);
            return result;
        }

        /// <summary>
        /// KDF(K, c): the first 16 bytes of SHA-1(K || 00 00 00 c).
        /// </summary>
        public static byte[] Kdf(byte[] secret, byte counter)
        {
            return Hash(new Sha1Digest(), Concat(secret, new byte[] { 0, 0, 0, counter }))[..16];
        }

        /// <summary>
        /// AES-128 or two-key 3DES in CBC mode without padding.
        /// </summary>
        public static byte[] Cbc(bool aes, bool encrypt, byte[] key, byte[] iv, byte[] data)
        {
            CbcBlockCipher cipher = new CbcBlockCipher(aes ? new AesEngine() : new DesEdeEngine());
            cipher.Init(encrypt, new ParametersWithIV(new KeyParameter(key), iv));
            byte[] result = new byte[data.Length];
            for (int i = 0; i < data.Length; i += cipher.GetBlockSize())
            {
                cipher.ProcessBlock(data, i, result, i);
            }

            return result;
        }

        /// <summary>
        /// AES-CMAC truncated to 8 bytes, or the retail MAC; data is already padded.
        /// </summary>
        public static byte[] Mac(bool aes, byte[] key, byte[] data)
        {
            IMac mac = aes ? new CMac(new AesEngine(), 64) : new ISO9797Alg3Mac(new DesEngine());
            mac.Init(new KeyParameter(key));
            mac.BlockUpdate(data, 0, data.Length);
            byte[] result = new byte[8];
            mac.DoFinal(result, 0);
            return result;
        }
    }
}
