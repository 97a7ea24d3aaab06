/*
 * Runs the library's AppCore and MrtdContext against an IdCardChip loaded from card.json, through
 * a CardConnection that passes each APDU to the chip's Transmit. xUnit builds a new class instance
 * for every test, so each test starts with a fresh chip and an empty message list. PIN and PUK
 * changes live only in the chip's in-memory Data. Messages meant for the user are collected by
 * RecordingMessageContext, so tests can check what was reported. The tests cover a full read by
 * CAN, passive authentication, wrong secrets, PIN and PUK changes, MRZ access by BAC and PACE, and
 * a connection that answers nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using IdCard;
using UaidReader.Abstraction;
using UaidReader.Asn1;
using UaidReader.Common;
using UaidReader.Crypto;
using UaidReader.Desktop.FileSystem;
using UaidReader.Exceptions;
using UaidReader.Implementation;
using Xunit;

namespace UaidReader.Tests
{
    /// <summary>
    /// AppCore as the programs build it, over a connection to the stand-in card
    /// </summary>
    public class AppCoreTests
    {
        private readonly IdCardChip card = IdCardChip.Load(Path.Combine(AppContext.BaseDirectory, "card.json"));
        private readonly RecordingMessageContext messages = new RecordingMessageContext();

        private AppCore CreateAppCore()
        {
            // Every AppCore in a test gets the same recorder, so messages from all of them collect
            // in one list.
            return new AppCore(null, new CryptoProvider(), new FileSystemProvider(), new DataGroupContext(new Asn1Reader()), this.messages, new VerificationContext());
        }

        private Task<bool> OpenAsync(AppCore appCore, string secret, AccessType accessType)
        {
            // Each call wraps the same chip in a new connection, so the chip's session and any
            // changed PIN carry over between calls.
            return appCore.CheckCardAsync(new CardConnection(this.card), secret, accessType);
        }

        [Fact]
        public async Task OpeningByCanReadsEveryPassportField()
        {
            CardData data = this.card.Data;
            AppCore appCore = this.CreateAppCore();

            Assert.True(await this.OpenAsync(appCore, data.Can, AccessType.PaceCan));
            IPassport passport = await appCore.ScanAsync();

            Assert.Equal(PassportType.I, passport.Type);
            Assert.Equal("UKR", passport.Government);
            // These expected values are written out rather than read from the record, so they must
            // match the MRZ lines in card.json.
            Assert.Equal("000123456", passport.Number);
            Assert.Equal(new DateTime(1990, 1, 1), passport.Birth);
            Assert.Equal(SexType.Male, passport.Sex);
            Assert.Equal(new DateTime(2030, 1, 1), passport.Expiry);
            Assert.Equal("UKR", passport.Nationality);
            Assert.Equal("SHEVCHENKO", passport.LastNameEng);
            Assert.Equal("TARAS", passport.FirstNameEng);
            Assert.Equal(string.Join("\n", data.Mrz), passport.Mrz);
            Assert.Equal(File.ReadAllBytes(data.Photo), passport.PhotoBuffer);
            // The chip puts the same photo bytes into DG2 and DG13, so both buffers equal the
            // photo file.
            Assert.Equal(File.ReadAllBytes(data.Photo), passport.SmallPhotoBuffer);
            Assert.Equal(File.ReadAllBytes(data.Signature), passport.SignBuffer);
            Assert.Equal(data.LastNameNative, passport.LastNameNative);
            Assert.Equal(data.FirstNameNative, passport.FirstNameNative);
            Assert.Equal(data.MiddleName, passport.MiddleName);
            Assert.Equal(data.RegistryNumber, passport.RegistryNumber);
            Assert.Equal(data.PlaceOfBirth, passport.PalaceOfBirth);
            Assert.Equal(data.Authority, passport.Authority);
            Assert.Equal(data.IssueDate, passport.Issue.ToString("yyyyMMdd"));
            Assert.Equal(data.Registrations.Select(r => r.Date + r.Value), passport.RegistrationPlaces.Select(r => r.Date.ToString("yyyyMMdd") + r.Value));
            Assert.Equal(data.Marriages.Select(r => r.Date + r.Value), passport.Marriages.Select(r => r.Date.ToString("yyyyMMdd") + r.Value));
            Assert.Equal(data.Registrations.Last().Value, passport.LastRegistrationPlace);
            // ?. keeps a missing date as null, which would fail against the record's date.
            Assert.Equal(data.Registrations.Last().Date, passport.LastRegistrationPlaceDate?.ToString("yyyyMMdd"));
            Assert.Equal(data.Marriages.Last().Value, passport.LastMarriage);
            Assert.Equal(data.Marriages.Last().Date, passport.LastMarriageDate?.ToString("yyyyMMdd"));
            // A successful read reports nothing to the user.
            Assert.Empty(this.messages.Messages);
        }

        [Fact]
        public async Task ScanVerifiesTheDataGroupsAgainstEfSod()
        {
            // MrtdContext is built directly so the test can subscribe to
            // PassiveAuthenticationComplite before ScanAsync runs.
            var context = new MrtdContext(new CardConnection(this.card), new CryptoProvider(), new DataGroupContext(new Asn1Reader()), new VerificationContext());
            bool verified = false;
            context.PassiveAuthenticationComplite += (sender, e) => verified = true;
            Assert.True(await context.InitializeAsync(this.card.Data.Can, AccessType.PaceCan));

            Assert.True(await context.ScanAsync());

            Assert.True(verified);
        }

        [Theory]
        [InlineData(AccessType.PaceCan, "CAN")]
        [InlineData(AccessType.PacePin1, "PIN1")]
        public async Task WrongSecretIsRefusedWithItsMessage(AccessType accessType, string secretName)
        {
            // "000000" is wrong for both the CAN and PIN1. The refusal message must name the
            // secret that was tried.
            Assert.False(await this.OpenAsync(this.CreateAppCore(), "000000", accessType));

            Assert.Contains(this.messages.Messages, m => m.Contains(secretName));
        }

        [Fact]
        public async Task TestControlOpensNothing()
        {
            // Even with the right CAN, TestControl returns false and reports exactly one message.
            Assert.False(await this.OpenAsync(this.CreateAppCore(), this.card.Data.Can, AccessType.TestControl));

            Assert.Single(this.messages.Messages);
        }

        [Fact]
        public async Task ChangedPin1ReplacesTheOldOne()
        {
            string oldPin = this.card.Data.Pin1;
            AppCore appCore = this.CreateAppCore();
            Assert.True(await this.OpenAsync(appCore, oldPin, AccessType.PacePin1));

            // In a PIN1 session the chip's reference is 3, and (3 - 1) / 2 = 1. PIN1 (3) and PUK1
            // (4) also give 1, so both may be set.
            Assert.True(await appCore.ChangePinPuk("4321", "11223344", AccessType.PacePin1));

            Assert.False(await this.OpenAsync(this.CreateAppCore(), oldPin, AccessType.PacePin1));
            Assert.True(await this.OpenAsync(this.CreateAppCore(), "4321", AccessType.PacePin1));
            // The new PUK1 opens a PUK1 session, so the PUK was stored as well as the PIN.
            Assert.True(await this.OpenAsync(this.CreateAppCore(), "11223344", AccessType.PacePuk1));
        }

        [Theory]
        [InlineData(AccessType.PacePuk2)]
        [InlineData(AccessType.ResetPin2)]
        public async Task Puk2SetsPin2(AccessType operation)
        {
            AppCore appCore = this.CreateAppCore();
            Assert.True(await this.OpenAsync(appCore, this.card.Data.Puk2, AccessType.PacePuk2));

            // A PUK2 session has reference 6, and (6 - 1) / 2 = 2, which matches PIN2 at reference
            // 5. Both operations therefore set PIN2.
            Assert.True(await appCore.ChangePinPuk("2468", "13572468", operation));

            Assert.True(await this.OpenAsync(this.CreateAppCore(), "2468", AccessType.PacePin2));
        }

        [Fact]
        public async Task CanSessionChangesNoPin()
        {
            AppCore appCore = this.CreateAppCore();
            Assert.True(await this.OpenAsync(appCore, this.card.Data.Can, AccessType.PaceCan));

            // A CAN session has reference 2, and (2 - 1) / 2 = 0, which no reference from 3 to 6
            // gives. The chip answers 6982, so the change returns false.
            Assert.False(await appCore.ChangePinPuk("2468", "13572468", AccessType.PaceCan));
        }

        [Theory]
        [InlineData(AccessType.BacMrz)]
        [InlineData(AccessType.PaceMrz)]
        public async Task MrzOpensAndReads(AccessType accessType)
        {
            string[] mrz = this.card.Data.Mrz;
            string mrzKey = mrz[0].Substring(5, 10) + mrz[1].Substring(0, 7) + mrz[1].Substring(8, 7);
            AppCore appCore = this.CreateAppCore();

            Assert.True(await this.OpenAsync(appCore, mrzKey, accessType));

            Assert.Equal(this.card.Data.MiddleName, (await appCore.ScanAsync()).MiddleName);
        }

        [Fact]
        public async Task ConnectionGivingNothingEndsInConnectionTransmitException()
        {
            var connection = new CardConnection(null);

            // With no chip, Transmit gives null through ?., so the first command gets no answer.
            await Assert.ThrowsAsync<ConnectionTransmitException>(() => this.CreateAppCore().CheckCardAsync(connection, "123456", AccessType.PaceCan));
        }

        private class CardConnection : IConnection
        {
            private readonly IdCardChip card;

            public CardConnection(IdCardChip card)
            {
                this.card = card;
            }

            public IntPtr Context => IntPtr.Zero;

            public byte[] Transmit(byte[] sendBuffer) => this.card?.Transmit(sendBuffer);

            /// <summary>
            /// Completes at once, since the chip answers synchronously.
            /// </summary>
            public Task<byte[]> TransmitAsync(byte[] sendBuffer) => Task.FromResult(this.Transmit(sendBuffer));

            public void Disconnect()
            {
            }
        }

        private class RecordingMessageContext : IMessageContext
        {
            public List<string> Messages { get; } = new List<string>();

            /// <summary>
            /// Only the message text is kept. Titles are dropped, and errors and notices share one
            /// list.
            /// </summary>
            public void ShowMessage(string title, string message) => this.Messages.Add(message);

            public void ShowErrorMessage(string title, string message) => this.Messages.Add(message);
        }
    }
}
