/*
 * Opens an ID card over a connection, then reads it or changes it under secure messaging.
 * InitializeAsync runs BAC or PACE. Either one leaves the session keys, the send sequence counter
 * and the isAes flag, which every later SendSecure call reads and advances. ScanAsync and
 * ChangePinPuk therefore work only after a successful InitializeAsync on the same card. ScanAsync
 * reads EF.COM and the SOD, then each data group that EF.COM lists, passes them to the
 * verification context and builds a Passport through FillPassport. Every command goes through
 * Send, which turns transport failures into ConnectionTransmitException.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using UaidReader.Abstraction;
using UaidReader.Apdu;
using UaidReader.Asn1;
using UaidReader.Common;
using UaidReader.DataGroups;
using UaidReader.Exceptions;
using UaidReader.Model;
using PaddingMode = UaidReader.Common.PaddingMode;

namespace UaidReader.Implementation
{
    /// <summary>
    /// Opens the card with PACE or BAC (ICAO Doc 9303 Part 11), then reads and changes it under
    /// secure messaging. For BacMrz and PaceMrz the access string is the MRZ key: document number,
    /// date of birth and date of expiry, each followed by its check digit.
    /// </summary>
    public class MrtdContext : IMrtdContext
    {
        /// <summary>
        /// Status word of a successful command, SW1 90 and SW2 00.
        /// </summary>
        private const ushort StatusOk = 0x9000;

        /// <summary>
        /// Bytes asked by one READ BINARY, so that the protected answer fits in 256 bytes
        /// </summary>
        private const int ReadChunk = 0xDF;

        /// <summary>
        /// EF.CardAccess is selected in plain before PACE; EF.COM and EF.SOD are selected under
        /// secure messaging by ScanAsync.
        /// </summary>
        private const ushort CardAccessFile = 0x011C;
        private const ushort ComFile = 0x011E;
        private const ushort SodFile = 0x011D;

        /// <summary>
        /// id-PACE-ECDH-GM-AES-CBC-CMAC-128
        /// </summary>
        private static readonly byte[] PaceOid = { 0x04, 0x00, 0x7F, 0x00, 0x07, 0x02, 0x02, 0x04, 0x02, 0x02 };

        /// <summary>
        /// Application id of the LDS application, selected in plain before BAC and as the first
        /// secure command after PACE.
        /// </summary>
        private static readonly byte[] LdsAid = { 0xA0, 0x00, 0x00, 0x02, 0x47, 0x10, 0x01 };

        /// <summary>
        /// RunPace accepts only EF.CardAccess entries that name this standardized domain parameter
        /// id.
        /// </summary>
        private const int BrainpoolP256r1ParameterId = 13;

        /// <summary>
        /// Data group number and file id by the root tag that EF.COM lists
        /// </summary>
        private static readonly Dictionary<byte, (int Number, ushort File)> DataGroupFiles = new Dictionary<byte, (int, ushort)>
        {
            { 0x61, (1, 0x0101) },
            { 0x75, (2, 0x0102) },
            { 0x67, (7, 0x0107) },
            { 0x6B, (11, 0x010B) },
            { 0x6C, (12, 0x010C) },
            { 0x6D, (13, 0x010D) }
        };

        /// <summary>
        /// MSE:Set AT password references
        /// </summary>
        private static readonly Dictionary<AccessType, byte> PasswordReferences = new Dictionary<AccessType, byte>
        {
            { AccessType.PaceMrz, 0x01 },
            { AccessType.PaceCan, 0x02 },
            { AccessType.PacePin1, 0x03 },
            { AccessType.PacePuk1, 0x04 },
            { AccessType.PacePin2, 0x05 },
            { AccessType.PacePuk2, 0x06 }
        };

        private IConnection connection;
        private ICryptoProvider cryptoProvider;
        private IDataGroupContext dataGroupContext;
        private IVerificationContext verificationContext;
        private Asn1Reader asn1Reader = new Asn1Reader();

        /// <summary>
        /// Secure messaging: AES after PACE, 3DES after BAC
        /// </summary>
        private bool isAes;
        /// <summary>
        /// Each session key is 16 bytes, set through DeriveKey. TripleDesCbc and RetailMac read
        /// these fields too, so BAC sets them from the MRZ seed before its first cryptogram and
        /// replaces them afterwards.
        /// </summary>
        private byte[] encKey;
        private byte[] macKey;
        /// <summary>
        /// Send sequence counter: 8 bytes after BAC and 16 after PACE. SendSecure advances it
        /// before each command and again before checking each answer, so card and reader must stay
        /// in step.
        /// </summary>
        private byte[] ssc;

        public MrtdContext(IConnection connection, ICryptoProvider cryptoProvider, IDataGroupContext dataGroupContext, IVerificationContext verificationContext)
        {
            this.connection = connection;
            this.cryptoProvider = cryptoProvider;
            this.dataGroupContext = dataGroupContext;
            this.verificationContext = verificationContext;
        }

        public IPassport Passport { get; private set; }

        public event EventHandler<EventArgs> BasicAccessControlComplite;
        public event EventHandler<EventArgs> ExtendedAccessControlComplite;
        public event EventHandler<EventArgs> ChipAuthenticationComplite;
        public event EventHandler<EventArgs> TerminalAuthenticationComplite;
        public event EventHandler<EventArgs> PassiveAuthenticationComplite;
        public event EventHandler<EventArgs> ActiveAuthenticationComplite;

        /// <summary>
        /// False when the card refuses the secret, when it offers no PACE this reader serves, and
        /// for TestControl, which opens nothing
        /// </summary>
        public Task<bool> InitializeAsync(string accessString, AccessType accessType)
        {
            return Task.Run(() =>
            {
                bool result;
                // Only types with a PACE password reference reach RunPace; any other type except
                // BacMrz opens nothing and gives false.
                if (accessType == AccessType.BacMrz)
                {
                    result = this.RunBac(accessString);
                }
                else if (PasswordReferences.ContainsKey(accessType))
                {
                    result = this.RunPace(accessString, accessType);
                }
                else
                {
                    result = false;
                }

                if (result)
                {
                    // Raised after a successful PACE as well as after BAC.
                    this.BasicAccessControlComplite?.Invoke(this, EventArgs.Empty);
                }

                return result;
            });
        }

        public Task<bool> ScanAsync()
        {
            return Task.Run(async () =>
            {
                // The SOD must initialize the verification context before any data group is
                // checked against it.
                byte[] com = this.ReadFile(ComFile);
                byte[] sod = this.ReadFile(SodFile);
                await this.verificationContext.InitializeAsync(sod);

                var files = new Dictionary<int, byte[]>();
                // Tag 5C in EF.COM holds the tag list, one byte per data group, mapped through
                // DataGroupFiles; for example, 75 reads file 0102 as group 2.
                foreach (byte tag in this.asn1Reader.Find(this.asn1Reader.Read(com), 0x5C).Value)
                {
                    var dataGroup = DataGroupFiles[tag];
                    files[dataGroup.Number] = this.ReadFile(dataGroup.File);
                    await this.verificationContext.VerifyDataGroupAsync(dataGroup.Number, files[dataGroup.Number]);
                }

                // The passport is built whether the card verification succeeds or not; only the
                // event depends on it.
                if (await this.verificationContext.VerifyCardAsync())
                {
                    this.PassiveAuthenticationComplite?.Invoke(this, EventArgs.Empty);
                }

                this.Passport = this.FillPassport(files);
                // Every path that does not throw returns true; select, read and MAC failures
                // surface as exceptions instead.
                return true;
            });
        }

        /// <summary>
        /// Sets the new PIN and PUK n in a session opened with PIN n or PUK n; accessType is that secret or a PIN n operation
        /// </summary>
        public Task<bool> ChangePinPuk(string pin, string puk, AccessType accessType)
        {
            return Task.Run(() =>
            {
                byte pinReference;
                // PIN n, PUK n and the PIN n operations all choose PIN n's reference: 03 for the
                // first pair and 05 for the second.
                if (accessType == AccessType.PacePin1 || accessType == AccessType.PacePuk1 || accessType == AccessType.InitializationPin1 || accessType == AccessType.ChangePin1 || accessType == AccessType.ResetPin1)
                {
                    pinReference = PasswordReferences[AccessType.PacePin1];
                }
                else if (accessType == AccessType.PacePin2 || accessType == AccessType.PacePuk2 || accessType == AccessType.InitializationPin2 || accessType == AccessType.ChangePin2 || accessType == AccessType.ResetPin2)
                {
                    pinReference = PasswordReferences[AccessType.PacePin2];
                }
                else
                {
                    return false;
                }

                // The PUK's reference follows its PIN's.
                bool pinSet = this.SendSecure(0x2C, 0x02, pinReference, Encoding.ASCII.GetBytes(pin), 0).Status == StatusOk;
                // INS 2C with P1 02 carries only the new value for the reference in P2. The PUK
                // command runs only after the PIN command returned 9000, so a refused PIN leaves
                // the PUK untouched.
                return pinSet && this.SendSecure(0x2C, 0x02, (byte)(pinReference + 1), Encoding.ASCII.GetBytes(puk), 0).Status == StatusOk;
            });
        }

        #region Access

        private bool RunPace(string password, AccessType accessType)
        {
            // Plain SELECT by file id (P1 02); a card without EF.CardAccess ends PACE here with
            // false.
            if (this.Send(new ApduCommand { Cla = 0x00, Ins = 0xA4, P1 = 0x02, P2 = 0x0C, Data = FileId(CardAccessFile) }).Status != StatusOk)
            {
                return false;
            }

            // One plain READ BINARY of up to 256 bytes. The SEQUENCE found in it is read as
            // protocol OID, version and parameter id.
            var cardAccess = this.Send(new ApduCommand { Cla = 0x00, Ins = 0xB0, Le = 256 });
            IList<Asn1Node> paceInfo = this.asn1Reader.Find(this.asn1Reader.Read(cardAccess.Data), 0x30)?.Children;
            // Only ECDH generic mapping with AES-128 CMAC on parameter id 13 passes; any other
            // offer, or fewer than three elements, gives false.
            if (paceInfo == null || paceInfo.Count < 3 || !paceInfo[0].Value.SequenceEqual(PaceOid) ||
                !paceInfo[2].Value.SequenceEqual(new byte[] { BrainpoolP256r1ParameterId }))
            {
                return false;
            }

            byte[] secret = Encoding.ASCII.GetBytes(password);
            // For MRZ access the password is the SHA-1 of the MRZ key; CAN, PIN and PUK use their
            // ASCII bytes directly.
            if (accessType == AccessType.PaceMrz)
            {
                secret = this.Hash(secret);
            }

            // MSE:Set AT data: 80 names the protocol and 83 the password reference, for example 83
            // 01 02 for the CAN.
            var setAt = Concat(Tlv(0x80, PaceOid), Tlv(0x83, new[] { PasswordReferences[accessType] }));
            if (this.Send(new ApduCommand { Cla = 0x00, Ins = 0x22, P1 = 0xC1, P2 = 0xA4, Data = setAt }).Status != StatusOk)
            {
                return false;
            }

            // Step 1 sends an empty 7C and gets back the encrypted nonce. CLA 10 marks steps 1 to
            // 3 as chained, and the last step uses 00.
            byte[] encryptedNonce = this.GeneralAuthenticate(0x10, 0x80, null);
            IECDHGenerator generator = this.cryptoProvider.CreateEcdhGenerator();
            // Step 2 trades mapping public keys. It is skipped when step 1 failed, so both
            // failures end in the same null check.
            byte[] cardMappingKey = encryptedNonce == null ? null : this.GeneralAuthenticate(0x10, 0x81, generator.GetSecret());
            if (cardMappingKey == null)
            {
                return false;
            }

            // The nonce is decrypted with KDF(secret, 3) and a zero IV. The generator maps the
            // curve with it and returns the terminal's ephemeral public key.
            byte[] nonce = this.AesCbc(this.DeriveKey(secret, 3), new byte[16], encryptedNonce, false);
            byte[] terminalKey = generator.Step2(cardMappingKey, nonce);
            // Step 3 trades ephemeral public keys; the card's key is needed for both the shared
            // secret and the token sent in step 4.
            byte[] cardKey = this.GeneralAuthenticate(0x10, 0x83, terminalKey);
            if (cardKey == null)
            {
                return false;
            }

            // The shared secret is the X coordinate of the encoded point 04 || X || Y.
            byte[] sharedSecret = generator.GetSharedKey(cardKey).Skip(1).Take(32).ToArray();
            // From here on, secure messaging uses AES, with keys KDF(shared secret, 1) for
            // encryption and KDF(shared secret, 2) for the MAC.
            this.isAes = true;
            this.encKey = this.DeriveKey(sharedSecret, 1);
            this.macKey = this.DeriveKey(sharedSecret, 2);

            // Step 4 sends the token over the card's key and expects back the token over the
            // terminal's key; a mismatch means the two sides derived different keys.
            byte[] cardToken = this.GeneralAuthenticate(0x00, 0x85, this.AuthenticationToken(cardKey));
            if (cardToken == null || !cardToken.SequenceEqual(this.AuthenticationToken(terminalKey)))
            {
                return false;
            }

            // The SSC starts at sixteen zero bytes. Selecting the LDS application is the first
            // secure command, so its 9000 also shows the card accepts the new keys.
            this.ssc = new byte[16];
            return this.SendSecure(0xA4, 0x04, 0x0C, LdsAid, 0).Status == StatusOk;
        }

        /// <summary>
        /// Sends one GENERAL AUTHENTICATE step with the data object 7C { tag data } and returns the
        /// value inside the answer's 7C, or null when the card refuses the step
        /// </summary>
        private byte[] GeneralAuthenticate(byte cla, byte tag, byte[] data)
        {
            var response = this.Send(new ApduCommand
            {
                Cla = cla,
                Ins = 0x86,
                Data = Tlv(0x7C, data == null ? new byte[0] : Tlv(tag, data)),
                Le = 256
            });

            if (response.Status != StatusOk)
            {
                return null;
            }

            // Takes the first child of the first object in the answer, that is the object inside
            // 7C, whatever its tag.
            return this.asn1Reader.Read(response.Data)[0].Children[0].Value;
        }

        /// <summary>
        /// First 8 bytes of the CMAC over the other side's public key data object
        /// </summary>
        private byte[] AuthenticationToken(byte[] publicKey)
        {
            // Tlv writes tag 7F49 as the two bytes 7F 49; the object holds the OID in 06 and the
            // public point in 86.
            byte[] keyObject = Tlv(0x7F49, Concat(Tlv(0x06, PaceOid), Tlv(0x86, publicKey)));
            return this.cryptoProvider.CreateMac().Encrypt(this.macKey, keyObject).Take(8).ToArray();
        }

        private bool RunBac(string mrzKey)
        {
            if (this.Send(new ApduCommand { Cla = 0x00, Ins = 0xA4, P1 = 0x04, P2 = 0x0C, Data = LdsAid }).Status != StatusOk)
            {
                return false;
            }

            // GET CHALLENGE returns the card's 8 random bytes, used in the cryptogram and in the
            // SSC.
            byte[] cardChallenge = this.Send(new ApduCommand { Cla = 0x00, Ins = 0x84, Le = 8 }).Data;

            // Seed: the first 16 bytes of SHA-1 over the MRZ key. encKey must be set here, because
            // TripleDesCbc reads it for the cryptogram below.
            byte[] seed = this.Hash(Encoding.ASCII.GetBytes(mrzKey)).Take(16).ToArray();
            this.isAes = false;
            this.encKey = this.DeriveKey(seed, 1);
            this.macKey = this.DeriveKey(seed, 2);

            byte[] terminalChallenge = new byte[8];
            byte[] terminalKey = new byte[16];
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(terminalChallenge);
                random.GetBytes(terminalKey);
            }

            // Encrypts the 32 bytes terminal challenge, card challenge and terminal key with a
            // zero IV and appends their retail MAC; Le 28 asks for the 40-byte answer.
            byte[] cryptogram = this.TripleDesCbc(Concat(terminalChallenge, cardChallenge, terminalKey), true);
            var response = this.Send(new ApduCommand
            {
                Cla = 0x00,
                Ins = 0x82,
                Data = Concat(cryptogram, this.RetailMac(cryptogram)),
                Le = 0x28
            });

            // The answer must be 32 encrypted bytes followed by an 8-byte MAC over them, checked
            // with the MRZ-derived MAC key.
            if (response.Status != StatusOk || response.Data.Length != 40 ||
                !this.RetailMac(response.Data.Take(32).ToArray()).SequenceEqual(response.Data.Skip(32)))
            {
                return false;
            }

            byte[] answer = this.TripleDesCbc(response.Data.Take(32).ToArray(), false);
            // The decrypted answer is card challenge, terminal challenge and card key; the middle
            // 8 bytes must echo the terminal challenge.
            if (!answer.Skip(8).Take(8).SequenceEqual(terminalChallenge))
            {
                return false;
            }

            // Session seed: terminal key XOR card key over 16 bytes. The session keys derived from
            // it replace the MRZ-derived ones.
            seed = terminalKey.Zip(answer.Skip(16), (a, b) => (byte)(a ^ b)).ToArray();
            this.encKey = this.DeriveKey(seed, 1);
            this.macKey = this.DeriveKey(seed, 2);
            // SSC: the last 4 bytes of the card challenge, then the last 4 of the terminal
            // challenge, 8 bytes in all.
            this.ssc = Concat(cardChallenge.Skip(4).ToArray(), terminalChallenge.Skip(4).ToArray());
            return true;
        }

        #endregion

        #region Secure messaging

        /// <summary>
        /// Sends the command in secure messaging and returns the answer's plain data and status
        /// </summary>
        private (byte[] Data, ushort Status) SendSecure(byte ins, byte p1, byte p2, byte[] data, int le)
        {
            // Advanced here for the command's MAC and again before the answer's MAC, so each
            // exchange uses two counter values.
            this.IncrementSsc();
            // Data goes into 87 as the indicator 01 followed by the encrypted padded data; with
            // null data, as for READ BINARY, no 87 is sent.
            byte[] cryptogram = data == null
                ? new byte[0]
                : Tlv(0x87, Concat(new byte[] { 0x01 }, this.Encrypt(this.Pad(data))));
            // Le goes into 97 as one byte, for example 97 01 DF for a full read chunk; an le of 0
            // sends no 97.
            byte[] expected = le == 0 ? new byte[0] : Tlv(0x97, new[] { (byte)le });
            // The MAC input is the SSC, the padded header with CLA 0C, then the data objects; Mac
            // pads the whole once more.
            byte[] header = this.Pad(new byte[] { 0x0C, ins, p1, p2 });
            byte[] mac = this.Mac(Concat(this.ssc, header, cryptogram, expected));

            var response = this.Send(new ApduCommand
            {
                Cla = 0x0C,
                Ins = ins,
                P1 = p1,
                P2 = p2,
                Data = Concat(cryptogram, expected, Tlv(0x8E, mac)),
                Le = 256
            });

            // An answer carrying only a status word is returned as it stands, without a MAC check
            // and without a second SSC step.
            if (response.Data.Length == 0)
            {
                // The card ended secure messaging.
                return response;
            }

            this.IncrementSsc();
            IList<Asn1Node> objects = this.asn1Reader.Read(response.Data);
            Asn1Node encrypted = this.asn1Reader.Find(objects, 0x87);
            Asn1Node status = this.asn1Reader.Find(objects, 0x99);
            Asn1Node cardMac = this.asn1Reader.Find(objects, 0x8E);
            // The card's MAC covers the SSC, the whole encoded 87 when present and the 99 status
            // object. A missing 99 or 8E, or any mismatch, throws.
            if (status == null || cardMac == null ||
                !this.Mac(Concat(this.ssc, encrypted?.Encoded ?? new byte[0], status.Encoded)).SequenceEqual(cardMac.Value))
            {
                throw new CryptographicException("The card's answer fails its MAC.");
            }

            // The leading 01 indicator is skipped before decryption; the status comes from 99, so
            // 99 02 90 00 gives 0x9000.
            byte[] plain = encrypted == null ? new byte[0] : this.Unpad(this.Decrypt(encrypted.Value.Skip(1).ToArray()));
            return (plain, (ushort)((status.Value[0] << 8) | status.Value[1]));
        }

        /// <summary>
        /// Selects the file and reads it whole, the length taken from its first tag
        /// </summary>
        private byte[] ReadFile(ushort fileId)
        {
            var selected = this.SendSecure(0xA4, 0x02, 0x0C, FileId(fileId), 0);
            if (selected.Status != StatusOk)
            {
                throw new InvalidOperationException(string.Format("File {0:X4} can't be selected: {1:X4}", fileId, selected.Status));
            }

            // The first 8 bytes hold the tag and length, from which GetEncodedLength gives the
            // file's size. The rest is read in chunks of at most 0xDF; for example, 500 bytes are
            // read as 8, 223, 223 and 46.
            byte[] file = this.ReadBinary(0, 8);
            int length = this.asn1Reader.GetEncodedLength(file);
            while (file.Length < length)
            {
                file = Concat(file, this.ReadBinary(file.Length, Math.Min(ReadChunk, length - file.Length)));
            }

            return file;
        }

        private byte[] ReadBinary(int offset, int length)
        {
            // The offset goes into P1 and P2, high byte first; for example, 300 gives P1 01 and P2
            // 2C.
            var response = this.SendSecure(0xB0, (byte)(offset >> 8), (byte)offset, null, length);
            if (response.Status != StatusOk)
            {
                throw new InvalidOperationException(string.Format("READ BINARY at {0} failed: {1:X4}", offset, response.Status));
            }

            return response.Data;
        }

        private void IncrementSsc()
        {
            // Big-endian increment with carry: a counter ending 00 FF becomes 01 00. The loop
            // stops at the first byte that did not wrap to zero.
            for (int i = this.ssc.Length - 1; i >= 0 && ++this.ssc[i] == 0; i--)
            {
            }
        }

        private byte[] Encrypt(byte[] data)
        {
            // 3DES uses a zero IV through TripleDesCbc, while AES takes its IV from the current
            // SSC.
            return this.isAes ? this.AesCbc(this.encKey, this.SscIv(), data, true) : this.TripleDesCbc(data, true);
        }

        private byte[] Decrypt(byte[] data)
        {
            return this.isAes ? this.AesCbc(this.encKey, this.SscIv(), data, false) : this.TripleDesCbc(data, false);
        }

        /// <summary>
        /// AES secure messaging encrypts with the SSC encrypted under the session key as its IV
        /// </summary>
        private byte[] SscIv()
        {
            // Must run after the SSC was advanced for this exchange, so that the IV matches the
            // one the card computes.
            return this.AesCbc(this.encKey, new byte[16], this.ssc, true);
        }

        /// <summary>
        /// 8 bytes: AES-CMAC after PACE, the retail MAC after BAC, over padded data
        /// </summary>
        private byte[] Mac(byte[] data)
        {
            if (this.isAes)
            {
                // AES-CMAC is given the padded data, and its result is cut to 8 bytes.
                return this.cryptoProvider.CreateMac().Encrypt(this.macKey, this.Pad(data)).Take(8).ToArray();
            }

            return this.RetailMac(data);
        }

        /// <summary>
        /// ISO 9797-1 MAC algorithm 3: DES-CBC with the first key half, then the last block
        /// decrypted with the second half and encrypted with the first
        /// </summary>
        private byte[] RetailMac(byte[] data)
        {
            byte[] padded = this.Pad(data);
            byte[] block = new byte[8];
            using (IDES first = this.cryptoProvider.CreateDes())
            using (IDES second = this.cryptoProvider.CreateDes())
            {
                // Key halves are bytes 0 to 7 and 8 to 15 of the MAC key. Single-block DES-ECB
                // builds the CBC chain by hand, starting from zero.
                first.Initialize(this.macKey.Take(8).ToArray(), DesMode.ECB, PaddingMode.None);
                second.Initialize(this.macKey.Skip(8).Take(8).ToArray(), DesMode.ECB, PaddingMode.None);
                byte[] output = new byte[8];
                for (int offset = 0; offset < padded.Length; offset += 8)
                {
                    for (int i = 0; i < 8; i++)
                    {
                        block[i] = (byte)(output[i] ^ padded[offset + i]);
                    }

                    first.Encrypt(block, 0, 8, output, 0);
                }

                // The final step is applied only to the last chained block, so the result is one
                // 8-byte block.
                second.Decrypt(output, 0, 8, block, 0);
                first.Encrypt(block, 0, 8, output, 0);
                return output;
            }
        }

        private byte[] AesCbc(byte[] key, byte[] iv, byte[] data, bool encrypt)
        {
            byte[] output = new byte[data.Length];
            using (IAES aes = this.cryptoProvider.CreateAes())
            {
                aes.Initialize(key, iv, 128);
                if (encrypt)
                {
                    aes.Encrypt(data, 0, data.Length, output, 0);
                }
                else
                {
                    aes.Decrypt(data, 0, data.Length, output, 0);
                }
            }

            return output;
        }

        private byte[] TripleDesCbc(byte[] data, bool encrypt)
        {
            byte[] output = new byte[data.Length];
            using (ITripleDES tripleDes = this.cryptoProvider.CreateTripleDes())
            {
                // Always keyed with encKey and a zero IV, without padding, so the data must
                // already fill whole 8-byte blocks.
                tripleDes.Initialize(this.encKey, new byte[8], DesMode.CBC, PaddingMode.None);
                if (encrypt)
                {
                    tripleDes.Encrypt(data, 0, data.Length, output, 0);
                }
                else
                {
                    tripleDes.Decrypt(data, 0, data.Length, output, 0);
                }
            }

            return output;
        }

        /// <summary>
        /// ISO 9797-1 padding method 2: 80, then zeros to a whole block
        /// </summary>
        private byte[] Pad(byte[] data)
        {
            int block = this.isAes ? 16 : 8;
            // Always appends 80, so data that fills whole blocks grows by one block. 8 bytes under
            // 3DES give 16, and the 4-byte header under AES gives 16.
            byte[] padded = new byte[(data.Length / block + 1) * block];
            Array.Copy(data, padded, data.Length);
            padded[data.Length] = 0x80;
            return padded;
        }

        private byte[] Unpad(byte[] data)
        {
            // Skips the trailing zeros and then drops the 80 before them; for example, 41 42 80 00
            // gives 41 42.
            int end = data.Length - 1;
            while (end > 0 && data[end] == 0x00)
            {
                end--;
            }

            return data.Take(end).ToArray();
        }

        /// <summary>
        /// KDF(K, c): the first 16 bytes of SHA-1(K || 00 00 00 c)
        /// </summary>
        private byte[] DeriveKey(byte[] secret, byte counter)
        {
            // Counter 1 gives the encryption key, 2 the MAC key and 3 the PACE nonce key.
            return this.Hash(Concat(secret, new byte[] { 0x00, 0x00, 0x00, counter })).Take(16).ToArray();
        }

        private byte[] Hash(byte[] data)
        {
            using (ISHA1 sha = this.cryptoProvider.CreateSha1())
            {
                return sha.ComputeHash(data);
            }
        }

        #endregion

        #region Transport

        /// <summary>
        /// Sends one command; a connection that gives nothing or fails ends in ConnectionTransmitException
        /// </summary>
        private (byte[] Data, ushort Status) Send(ApduCommand command)
        {
            byte[] response;
            try
            {
                // Any other exception from the transport becomes ConnectionTransmitException with
                // the same message, so callers handle one type.
                response = this.connection.Transmit(command.GetBytes());
            }
            catch (ConnectionTransmitException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ConnectionTransmitException(ex.Message);
            }

            if (response == null || response.Length < 2)
            {
                throw new ConnectionTransmitException();
            }

            // The last two bytes form the status word; for example, an answer ending 90 00 gives
            // the rest as data and status 0x9000.
            return (response.Take(response.Length - 2).ToArray(), (ushort)((response[response.Length - 2] << 8) | response[response.Length - 1]));
        }

        private static byte[] FileId(ushort fileId)
        {
            return new[] { (byte)(fileId >> 8), (byte)fileId };
        }

        /// <summary>
        /// Encodes one data object: the tag's bytes, the DER length, the value
        /// </summary>
        private static byte[] Tlv(int tag, byte[] value)
        {
            // Tags above FF are written as two bytes, as for 7F49. Lengths take 1, 2 or 3 bytes:
            // 127 gives 7F, 200 gives 81 C8 and 300 gives 82 01 2C.
            byte[] tagBytes = tag > 0xFF ? new[] { (byte)(tag >> 8), (byte)tag } : new[] { (byte)tag };
            byte[] length = value.Length < 0x80
                ? new[] { (byte)value.Length }
                : value.Length <= 0xFF ? new byte[] { 0x81, (byte)value.Length } : new byte[] { 0x82, (byte)(value.Length >> 8), (byte)value.Length };
            return Concat(tagBytes, length, value);
        }

        private static byte[] Concat(params byte[][] parts)
        {
            return parts.SelectMany(part => part).ToArray();
        }

        #endregion

        #region Passport

        private IPassport FillPassport(Dictionary<int, byte[]> files)
        {
            var passport = new Passport();
            byte[] file;

            // TryGetValue leaves file null when the group was not read, and that null is passed on
            // to GetDataGroup.
            files.TryGetValue(1, out file);
            string mrz = Text(this.dataGroupContext.GetDataGroup<DataGroup1>(file).Mrz);
            // The MRZ is cut into three 30-character lines; shorter text leaves every MRZ field of
            // the passport unset.
            if (mrz != null && mrz.Length >= 90)
            {
                string[] lines = { mrz.Substring(0, 30), mrz.Substring(30, 30), mrz.Substring(60, 30) };
                PassportType type;
                // The type comes from the first character; when it names no PassportType value,
                // the enum's default is kept.
                Enum.TryParse(lines[0].Substring(0, 1), out type);
                passport.Type = type;
                passport.Government = lines[0].Substring(2, 3);
                passport.Number = lines[0].Substring(5, 9).TrimEnd('<');
                // The second line holds birth date at 0, sex at 7, expiry at 8 and nationality at
                // 15; the check digits between them are skipped.
                passport.Birth = MrzDate(lines[1].Substring(0, 6), true);
                passport.Sex = lines[1][7] == 'M' ? SexType.Male : lines[1][7] == 'F' ? SexType.Female : SexType.Unknown;
                passport.Expiry = MrzDate(lines[1].Substring(8, 6), false);
                passport.Nationality = lines[1].Substring(15, 3);
                string[] names = SplitName(lines[2]);
                passport.LastNameEng = names[0];
                passport.FirstNameEng = names[1];
                passport.Mrz = string.Join("\n", lines);
            }

            files.TryGetValue(2, out file);
            passport.PhotoBuffer = this.dataGroupContext.GetDataGroup<DataGroup2>(file).Photo;
            files.TryGetValue(7, out file);
            passport.SignBuffer = this.dataGroupContext.GetDataGroup<DataGroup7>(file).Signature;

            files.TryGetValue(11, out file);
            DataGroup11 dataGroup11 = this.dataGroupContext.GetDataGroup<DataGroup11>(file);
            // A missing native name becomes an empty string, so all three name parts come out
            // empty.
            string[] nativeNames = SplitName(Text(dataGroup11.NameNative) ?? string.Empty);
            passport.LastNameNative = nativeNames[0];
            passport.FirstNameNative = nativeNames[1];
            passport.MiddleName = nativeNames[2];
            passport.RegistryNumber = Text(dataGroup11.RegistryNumber);
            passport.PalaceOfBirth = Text(dataGroup11.PlaceOfBirth);

            files.TryGetValue(12, out file);
            DataGroup12 dataGroup12 = this.dataGroupContext.GetDataGroup<DataGroup12>(file);
            passport.Authority = Text(dataGroup12.Authority);
            passport.Issue = Date(dataGroup12.Issue);

            passport.RegistrationPlaces = new List<DateValue>();
            passport.Marriages = new List<DateValue>();
            // Registration places and marriages are the applications 17 and 18 inside group 13,
            // sorted by date. Without group 13 both stay empty lists.
            if (files.TryGetValue(13, out file))
            {
                passport.SmallPhotoBuffer = this.dataGroupContext.GetDataGroup<DataGroup13>(file).SmallPhoto;
                passport.RegistrationPlaces = this.asn1Reader.ReadApplications(file, 17)
                    .Select(this.dataGroupContext.GetDataGroup<RegistrationRecord>)
                    .Select(r => new DateValue { Date = Date(r.Date), Value = Text(r.Address) })
                    .OrderBy(d => d.Date)
                    .ToList();
                passport.Marriages = this.asn1Reader.ReadApplications(file, 18)
                    .Select(this.dataGroupContext.GetDataGroup<MarriageRecord>)
                    .Select(r => new DateValue { Date = Date(r.Date), Value = Text(r.Text) })
                    .OrderBy(d => d.Date)
                    .ToList();
            }

            // After the sorting, the last entry is the latest one; with no entries, value and date
            // stay null.
            DateValue lastRegistration = passport.RegistrationPlaces.LastOrDefault();
            passport.LastRegistrationPlace = lastRegistration?.Value;
            passport.LastRegistrationPlaceDate = lastRegistration?.Date;
            DateValue lastMarriage = passport.Marriages.LastOrDefault();
            passport.LastMarriage = lastMarriage?.Value;
            passport.LastMarriageDate = lastMarriage?.Date;

            return passport;
        }

        /// <summary>
        /// "SURNAME&lt;&lt;GIVEN&lt;MIDDLE" gives surname, given name and the rest, fillers as spaces
        /// </summary>
        private static string[] SplitName(string name)
        {
            // AAA<<BBB<CCC<DDD gives AAA, BBB and "CCC DDD". Without << the given name and the
            // rest are empty.
            string[] parts = name.Split(new[] { "<<" }, 2, StringSplitOptions.None);
            string[] given = (parts.Length > 1 ? parts[1] : string.Empty).Split(new[] { '<' }, 2);
            return new[]
            {
                parts[0].Replace('<', ' ').Trim(),
                given[0].Trim(),
                given.Length > 1 ? given[1].Replace('<', ' ').Trim() : string.Empty
            };
        }

        private static string Text(byte[] value)
        {
            return value == null ? null : Encoding.UTF8.GetString(value);
        }

        private static DateTime Date(byte[] value)
        {
            DateTime date;
            // Null or any text that is not yyyyMMdd leaves the default, DateTime.MinValue.
            DateTime.TryParseExact(Text(value), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
            return date;
        }

        /// <summary>
        /// YYMMDD: a birth date lies in the past, an expiry date in this century
        /// </summary>
        private static DateTime MrzDate(string value, bool isPast)
        {
            // Years start at 2000. A birth year later than the current year moves back one
            // century, while expiry years stay between 2000 and 2099.
            int year = 2000 + int.Parse(value.Substring(0, 2));
            if (isPast && year > DateTime.Today.Year)
            {
                year -= 100;
            }

            return new DateTime(year, int.Parse(value.Substring(2, 2)), int.Parse(value.Substring(4, 2)));
        }

        #endregion
    }
}
