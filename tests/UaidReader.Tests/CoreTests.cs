/*
 * Tests the reader's building blocks against fixed vectors and against each other: APDU encoding,
 * the crypto provider's MAC, block ciphers and key agreement generators, the verification
 * context's hash check, and hex saving in the file system provider. Each test builds its own
 * objects, so the static prime below is the only state they share. The key agreement tests compute
 * the peer side by hand with BouncyCastle point or modular arithmetic and require the generator's
 * result to match.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Org.BouncyCastle.Asn1.TeleTrust;
using Org.BouncyCastle.Asn1.X9;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Math.EC;
using Org.BouncyCastle.Security;
using UaidReader.Abstraction;
using UaidReader.Apdu;
using UaidReader.Common;
using UaidReader.Crypto;
using UaidReader.Desktop.FileSystem;
using UaidReader.Implementation;
using Xunit;

namespace UaidReader.Tests
{
    public class CoreTests
    {
        /// <summary>
        /// RFC 2409 1024-bit MODP group (Oakley group 2), generator 2
        /// </summary>
        private static readonly BigInteger OakleyP = new BigInteger(
            "FFFFFFFFFFFFFFFFC90FDAA22168C234C4C6628B80DC1CD129024E088A67CC74020BBEA63B139B22514A08798E3404DD" +
            "EF9519B3CD3A431B302B0A6DF25F14374FE1356D6D51C245E485B576625E7EC6F44C42E9A637ED6B0BFF5CB6F406B7ED" +
            "EE386BFB5A899FA5AE9F24117C4B1FE649286651ECE65381FFFFFFFFFFFFFFFF", 16);

        /// <summary>
        /// Each expected string is the header 0CB00102, then Lc, the data and Le. With 300 data
        /// bytes, Lc takes the extended form 00012C (0x012C = 300) and Le follows in two bytes, so
        /// 256 gives 0100. Without data, Le 256 is the short 00, 257 becomes 000101, 65536 becomes
        /// 000000, and Le 0 writes nothing.
        /// </summary>
        [Theory]
        [InlineData(0, 256, "", "00")]
        [InlineData(3, 256, "03", "00")]
        [InlineData(3, 0, "03", "")]
        [InlineData(0, 257, "", "000101")]
        [InlineData(0, 65536, "", "000000")]
        [InlineData(300, 256, "00012C", "0100")]
        [InlineData(300, 65536, "00012C", "0000")]
        public void GetBytes_WritesLcAndLeForms(int dataLength, int le, string lcHex, string leHex)
        {
            // A zero length passes null for both the data and Lc, so the command has no body.
            byte[] data = dataLength == 0 ? null : Enumerable.Repeat((byte)0x5A, dataLength).ToArray();
            var command = new ApduCommand(0x0C, 0xB0, 0x01, 0x02, data, data?.Length, le);

            string dataHex = string.Concat(Enumerable.Repeat("5A", dataLength));
            Assert.Equal("0CB00102" + lcHex + dataHex + leHex, Convert.ToHexString(command.GetBytes()));
        }

        /// <summary>
        /// The key and vectors cover an empty message, exactly one block, and 40 bytes, which ends
        /// in a partial block.
        /// </summary>
        [Theory]
        [InlineData("", "bb1d6929e95937287fa37d129b756746")]
        [InlineData("6bc1bee22e409f96e93d7e117393172a", "079c7f42f8a71f18b2e5183700f31457")]
        [InlineData("6bc1bee22e409f96e93d7e117393172aae2d8a571e03ac9c9eb76fac45af8e5130c81c46a35ce411",
            "dfa66747de9ae63030ca32611497c827")]
        public void CreateMac_GivesRfc4493AesCmac(string messageHex, string macHex)
        {
            IMAC mac = new CryptoProvider().CreateMac();
            byte[] message = Convert.FromHexString(messageHex);

            byte[] result = mac.Encrypt(Convert.FromHexString("2b7e151628aed2a6abf7158809cf4f3c"), message);

            Assert.Equal(macHex, Convert.ToHexString(result).ToLowerInvariant());
            // Also checks that Encrypt leaves the caller's message array unchanged.
            Assert.Equal(messageHex, Convert.ToHexString(message).ToLowerInvariant());
        }

        /// <summary>
        /// Each cipher is first initialized with one key and then with another. Its output must
        /// equal that of a fresh instance given only the second key, so re-initialization may not
        /// keep the first key's state.
        /// </summary>
        [Fact]
        public void Ciphers_InitializedAgainUseTheNewKey()
        {
            var provider = new CryptoProvider();
            byte[] oldKey = Enumerable.Range(1, 16).Select(i => (byte)i).ToArray();
            byte[] newKey = Enumerable.Range(17, 16).Select(i => (byte)i).ToArray();
            // All-zero plaintext is enough because only the outputs of two instances are compared.
            byte[] block = new byte[16];

            byte[] AesBlock(IAES aes, byte[] key)
            {
                byte[] output = new byte[16];
                aes.Initialize(key, new byte[16], 128);
                aes.Encrypt(block, 0, 16, output, 0);
                return output;
            }

            byte[] TripleDesBlock(ITripleDES tripleDes, byte[] key)
            {
                byte[] output = new byte[8];
                tripleDes.Initialize(key, new byte[8], DesMode.CBC, PaddingMode.None);
                tripleDes.Encrypt(block, 0, 8, output, 0);
                return output;
            }

            byte[] DesBlock(IDES des, byte[] key)
            {
                byte[] output = new byte[8];
                // DES gets only the first 8 key bytes, in ECB mode.
                des.Initialize(key.Take(8).ToArray(), DesMode.ECB, PaddingMode.None);
                des.Encrypt(block, 0, 8, output, 0);
                return output;
            }

            IAES aes = provider.CreateAes();
            // The result is discarded; the call only leaves the old key loaded.
            AesBlock(aes, oldKey);
            Assert.Equal(AesBlock(provider.CreateAes(), newKey), AesBlock(aes, newKey));
            ITripleDES tripleDes = provider.CreateTripleDes();
            TripleDesBlock(tripleDes, oldKey);
            Assert.Equal(TripleDesBlock(provider.CreateTripleDes(), newKey), TripleDesBlock(tripleDes, newKey));
            IDES des = provider.CreateDes();
            DesBlock(des, oldKey);
            Assert.Equal(DesBlock(provider.CreateDes(), newKey), DesBlock(des, newKey));
        }

        [Fact]
        public void Aes_256BitKeyEncryptsFips197Block()
        {
            byte[] output = new byte[16];
            using (IAES aes = new CryptoProvider().CreateAes())
            {
                // The last argument is the key size in bits, and it matches the 32-byte key.
                aes.Initialize(Convert.FromHexString("000102030405060708090A0B0C0D0E0F101112131415161718191A1B1C1D1E1F"), new byte[16], 256);
                aes.Encrypt(Convert.FromHexString("00112233445566778899AABBCCDDEEFF"), 0, 16, output, 0);
            }

            Assert.Equal("8EA2B7CA516745BFEAFC49904B496089", Convert.ToHexString(output));
        }

        [Fact]
        public async Task VerificationContext_RefusesDataGroupNotHashedInSod()
        {
            byte[] dataGroup = { 0x61, 0x01, 0x41 };
            IVerificationContext context = new VerificationContext();
            // The buffer is tag 77 with length 0x22 = 34, wrapping an octet string 04 with length
            // 0x20 = 32 that holds the SHA-256 hash of the original data group.
            await context.InitializeAsync([0x77, 0x22, 0x04, 0x20, .. System.Security.Cryptography.SHA256.HashData(dataGroup)]);

            // The last byte changes from 0x41 to 0x42, so the hash no longer matches, and the card
            // check must then return false.
            await context.VerifyDataGroupAsync(1, new byte[] { 0x61, 0x01, 0x42 });

            Assert.False(await context.VerifyCardAsync());
        }

        [Fact]
        public void EcdhGenerator_AgreesWithCardSide()
        {
            X9ECParameters curve = TeleTrusTNamedCurves.GetByName("brainpoolP256r1");
            var random = new SecureRandom();
            // 250 random bits plus one keeps each scalar nonzero and far below the curve order.
            BigInteger cardMappingKey = new BigInteger(250, random).Add(BigInteger.One);
            BigInteger cardEphemeralKey = new BigInteger(250, random).Add(BigInteger.One);
            byte[] nonce = new byte[16];
            random.NextBytes(nonce);
            IECDHGenerator terminal = new CryptoProvider().CreateEcdhGenerator();

            byte[] terminalMapping = terminal.GetSecret();
            // Step2 takes the card's uncompressed mapping public point and the nonce, and returns
            // the terminal's ephemeral public point.
            byte[] terminalEphemeral = terminal.Step2(curve.G.Multiply(cardMappingKey).GetEncoded(false), nonce);
            // The card side builds the mapped generator as nonce·G plus its mapping key times the
            // terminal's mapping point.
            ECPoint mappedG = curve.G.Multiply(new BigInteger(1, nonce))
                .Add(curve.Curve.DecodePoint(terminalMapping).Multiply(cardMappingKey));
            byte[] shared = terminal.GetSharedKey(mappedG.Multiply(cardEphemeralKey).GetEncoded(false));

            // The comparison covers the full uncompressed encoding, so GetSharedKey must return
            // the whole point and not just its x-coordinate.
            byte[] cardShared = curve.Curve.DecodePoint(terminalEphemeral).Multiply(cardEphemeralKey).GetEncoded(false);
            Assert.Equal(Convert.ToHexString(cardShared), Convert.ToHexString(shared));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void DhGenerator_TwoSidesAgree(bool withOrder)
        {
            var cryptoProvider = new CryptoProvider();
            IDHGenerator first = cryptoProvider.CreateDhGenerator();
            IDHGenerator second = cryptoProvider.CreateDhGenerator();
            BigInteger g = BigInteger.Two;
            // OakleyP is odd, so shifting right by one gives (p−1)/2.
            BigInteger q = OakleyP.ShiftRight(1);
            foreach (IDHGenerator side in new[] { first, second })
            {
                if (withOrder)
                {
                    side.Initialize(OakleyP, g, q, 160);
                }
                else
                {
                    side.Initialize(OakleyP, g);
                }
            }

            // Both sides use the same group, so g^(a·b) mod p must come out of either direction.
            BigInteger shared = first.CalculateSharedKey(second.Public);

            // This relies on Private exposing each side's exponent.
            Assert.Equal(g.ModPow(first.Private.Multiply(second.Private), OakleyP), shared);
            Assert.Equal(shared, second.CalculateSharedKey(first.Public));
        }

        [Fact]
        public async Task FileSystemProvider_WritesHexTextAndReadsItBack()
        {
            // GetTempFileName creates an empty file, and finally removes it even when an assertion
            // fails.
            string path = Path.GetTempFileName();
            try
            {
                var provider = new FileSystemProvider();

                Assert.True(await provider.SaveDataToFileAsync(path, new byte[] { 0x0A, 0xFF, 0x00 }, DataFormat.Hex));

                // The expected text is uppercase hex pairs separated by spaces, with one trailing
                // newline.
                Assert.Equal("0A FF 00" + Environment.NewLine, Encoding.UTF8.GetString(await provider.GetFileBufferAsync(path)));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public async Task FileSystemProvider_RefusesEmptyBufferAndKeepsFile()
        {
            string path = Path.GetTempFileName();
            try
            {
                // The existing content shows whether the refused save touched the file.
                File.WriteAllText(path, "0A");

                // An empty buffer must return false and leave the file as it was.
                Assert.False(await new FileSystemProvider().SaveDataToFileAsync(path, new byte[0], DataFormat.Hex));

                Assert.Equal("0A", File.ReadAllText(path));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
