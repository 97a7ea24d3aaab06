/*
 * Computes a 16-byte AES-CMAC tag. The subkeys K1 and K2 come from encrypting a zero block, the
 * message's last block is masked with one of them, and the masked message is CBC-encrypted under a
 * zero IV, with the final ciphertext block kept as the tag.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using UaidReader.Abstraction;

namespace UaidReader.Crypto
{
    public class Mac : IMAC
    {
        public byte[] Encrypt(byte[] key, byte[] data)
        {
            return AESCMAC(key, data);
        }

        /// <summary>
        /// CBC without padding, so data must be whole 16-byte blocks; the key length (16, 24 or 32
        /// bytes) selects the AES variant.
        /// </summary>
        private byte[] AESEncrypt(byte[] key, byte[] iv, byte[] data)
        {
            using(MemoryStream memoryStream = new MemoryStream())
            {
                using AesCryptoServiceProvider aesCSP = new AesCryptoServiceProvider();
                aesCSP.Mode = CipherMode.CBC;
                aesCSP.Padding = System.Security.Cryptography.PaddingMode.None;

                using ICryptoTransform encryptor = aesCSP.CreateEncryptor(key, iv);
                using(CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                {
                    cryptoStream.Write(data, 0, data.Length);
                    cryptoStream.FlushFinalBlock();
                    // Read inside the using blocks, after FlushFinalBlock has written the last
                    // block.
                    return memoryStream.ToArray();
                }
            }

        }

        /// <summary>
        /// Shifts the whole array left by one bit, carrying each byte's top bit into the byte
        /// before it; {0x80, 0x01} gives {0x00, 0x02}, and the leftmost bit is dropped. Adding the
        /// carry cannot overflow because u &amp; 0xff is always even.
        /// </summary>
        private byte[] Rol(byte[] b)
        {
            byte[] r = new byte[b.Length];
            byte carry = 0;

            for (int i = b.Length - 1; i >= 0; i--)
            {
                ushort u = (ushort)(b[i] << 1);

                r[i] = (byte)((u & 0xff) + carry);
                carry = (byte)((u & 0xff00) >> 8);
            }

            return r;
        }

        private byte[] AESCMAC(byte[] key, byte[] data)
        {
            byte[] L = AESEncrypt(key,
                new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                             0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 },
                new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                             0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });

            byte[] K1 = Rol(L);

            // When the bit shifted out of L was set, 0x87 is XORed into the last byte; K2 comes
            // from K1 the same way.
            if ((L[0] & 0x80) == 0x80)
                K1[15] ^= 0x87;

            byte[] K2 = Rol(K1);

            if ((K1[0] & 0x80) == 0x80)
                K2[15] ^= 0x87;

            // Full final block: a copy of the data is XORed with K1, so the caller's array stays as it was.
            if (data.Length != 0 && data.Length % 16 == 0)
            {
                data = (byte[])data.Clone();
                for (int i = 0; i < K1.Length; i++)
                    data[data.Length - 16 + i] ^= K1[i];
            }
            else
            {
                // A partial or empty last block is filled to 16 bytes with 0x80 and then zeros: 20
                // bytes get 12 padding bytes to make 32, and empty data becomes one padded block.
                // Concat builds a new array, so the caller's array stays untouched.
                byte[] t = new byte[16 - data.Length % 16];
                t[0] = 0x80;
                data = data.Concat(t).ToArray();

                for (int i = 0; i < K2.Length; i++)
                    data[data.Length - 16 + i] ^= K2[i];
            }

            byte[] encResult = AESEncrypt(key,
                new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                             0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 }, data);
            byte[] res = new byte[16];
            // The tag is the last 16 bytes of the CBC output.
            Array.Copy(encResult, encResult.Length - res.Length, res, 0, res.Length);

            return res;
        }
    }
}
