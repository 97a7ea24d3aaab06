/*
 * Drives the Android program through a Host by sending text commands such as tap, type, swipe,
 * card, back and ok, then checks the printed screen text. The expected values come from the holder
 * record in card.json. Every test builds its own Host. The helpers Read and Change chain the taps
 * and typing a user would make and return only the screen after the last command. The tests cover
 * reading by CAN, a holder with no marriage record, input and missing-card messages, PIN changes,
 * the menu, the test activity, the About dialog, and NFC that is missing or switched off.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using AndroidHost;
using IdCard;
using Xunit;

namespace UaidReader.Tests
{
    /// <summary>
    /// The Android program on the stand-in Android, driven through the host as a user goes
    /// </summary>
    public class AndroidHostTests
    {
        private const string Welcome = "textView1 TextView: Щоб зчитати ID-картку";

        private const string NoTag = "dialog: Помилка | Помилка! Відсутня NFC мітка. Прикладіть ID-картку до NFC модуля телефона";

        private static readonly string CardFile = Path.Combine(AppContext.BaseDirectory, "card.json");

        private readonly CardData data = CardData.Load(CardFile);

        /// <summary>
        /// Runs the commands and gives the screen printed after the last one
        /// </summary>
        private static string Run(Host host, params string[] commands)
        {
            // Aggregate ignores the screen it carries and keeps only each host.Run result, so
            // every command runs in order and only the last screen is returned. The empty seed
            // comes back only when no command is given.
            return commands.Aggregate(string.Empty, (screen, command) => host.Run(command));
        }

        /// <summary>
        /// From the welcome page with the menu closed: Read, the secret's page, the secret, the card
        /// </summary>
        private static string Read(Host host, string button, string secret)
        {
            // "card" is sent before start_scan_button so the scan finds a card.
            // WrongCanLengthAndScanWithoutCardGetTheirMessages leaves it out and gets the NoTag
            // dialog instead.
            return Run(host, "tap menuIconImageView", "tap readButton", "tap " + button, "type password_text_edit " + secret, "card", "tap start_scan_button");
        }

        /// <summary>
        /// From the welcome page with the menu open: the change page, the secret, the card, the new PIN and PUK
        /// </summary>
        private static string Change(Host host, string button, string secret, string pin, string puk)
        {
            // The caller opens the menu first. Each new PIN and PUK is typed twice, once into its
            // field and once into its confirm field.
            return Run(
                host,
                "tap " + button,
                "type EditCanCode " + secret,
                "card",
                "tap ChangeButton",
                "type pin_text " + pin,
                "type confirm_pin_text " + pin,
                "type puk_text " + puk,
                "type confirm_puk_text " + puk,
                "tap change_pin_puk_button");
        }

        [Fact]
        public void ReadingWithCanShowsThePassportPagesAndBackReturnsToWelcome()
        {
            var host = new Host();
            Assert.Contains(Welcome, host.Screen());

            string basic = Read(host, "canButton", this.data.Can);
            Assert.StartsWith("PassportInfoActivity", basic);
            Assert.Contains("LastNameNative TextView: " + this.data.LastNameNative, basic);
            Assert.Contains("MidleName TextView: " + this.data.MiddleName, basic);
            Assert.Contains("Authority TextView: " + this.data.Authority, basic);
            // The screen shows the three MRZ lines joined with " / ".
            Assert.Contains("MRZ TextView: " + string.Join(" / ", this.data.Mrz), basic);
            // The photo size is not part of the record, so only the pattern of the image line is
            // checked.
            Assert.Matches(@"photo ImageView: image \d+x\d+", basic);

            string advanced = host.Run("swipe left");
            Assert.Contains("RegistryNumber TextView: " + this.data.RegistryNumber, advanced);
            // Registrations and marriages are stored oldest first, so Last() gives the newest
            // entry, which is the one the page shows.
            Assert.Contains("LastRegistrationPlace TextView: " + this.data.Registrations.Last().Value, advanced);
            Assert.Contains("LastMarriage TextView: " + this.data.Marriages.Last().Value, advanced);

            string back = host.Run("back");
            Assert.StartsWith("MainActivity", back);
            Assert.Contains(Welcome, back);
        }

        [Fact]
        public void HolderWithoutMarriageRecordSeesTheAdvancedPage()
        {
            // Comments are skipped as CardData.Load skips them. The changed record goes to a
            // separate file so card.json stays as it is for the other tests.
            JsonNode card = JsonNode.Parse(File.ReadAllText(CardFile), documentOptions: new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip });
            card["marriages"] = new JsonArray();
            string file = Path.Combine(AppContext.BaseDirectory, "card-unmarried.json");
            File.WriteAllText(file, card.ToJsonString());
            var host = new Host("--card", file);

            Read(host, "canButton", this.data.Can);
            string advanced = host.Run("swipe left");

            Assert.Contains("LastRegistrationPlace TextView: " + this.data.Registrations.Last().Value, advanced);
            // (?m) lets ^ and $ match at line ends. With no marriage, the line holds only spaces
            // and the label, with no value.
            Assert.Matches("(?m)^LastMarriage TextView: +/ Дата внесення змін:$", advanced);
        }

        [Fact]
        public void WrongCanLengthAndScanWithoutCardGetTheirMessages()
        {
            var host = new Host();

            // A five-digit CAN is refused for its length before any card is needed.
            Assert.Contains("dialog: Помилка вводу | Невірна кількість символів в CAN", Run(host, "tap menuIconImageView", "tap readButton", "tap canButton", "type password_text_edit 12345", "tap start_scan_button"));
            // "ok" closes the length dialog. Without the "card" command, a CAN of the right length
            // ends in the NoTag dialog.
            Assert.Contains(NoTag, Run(host, "ok", "type password_text_edit " + this.data.Can, "tap start_scan_button"));
        }

        [Fact]
        public void ChangedPin1ReadsTheCard()
        {
            var host = new Host();
            host.Run("tap menuIconImageView");

            // The change is made with the old PIN1. Reading with pin1Button and 4321 then reaches
            // the passport page, so the new PIN holds within the same Host.
            Assert.Contains("dialog: Повідомлення | PIN/PUK змінено", Change(host, "changePin1Button", this.data.Pin1, "4321", "11112222"));
            Assert.Contains(Welcome, host.Run("ok"));
            Assert.StartsWith("PassportInfoActivity", Run(host, "tap menuIconImageView", "tap readButton", "tap pin1Button", "type password_text_edit 4321", "card", "tap start_scan_button"));
        }

        [Fact]
        public void Pin2ResetWithPuk2ReadsTheCard()
        {
            var host = new Host();
            host.Run("tap menuIconImageView");

            // The PUK is set to its own value, so only PIN2 changes, to 9999.
            Assert.Contains("dialog: Повідомлення | PIN/PUK змінено", Change(host, "resetPin2Button", this.data.Puk2, "9999", this.data.Puk2));
            Assert.StartsWith("PassportInfoActivity", Run(host, "ok", "tap menuIconImageView", "tap readButton", "tap pin2Button", "type password_text_edit 9999", "card", "tap start_scan_button"));
        }

        [Fact]
        public void SwipesTouchAndTheIconOpenAndCloseTheMenu()
        {
            var host = new Host();

            // A left swipe opens the menu, and the next right swipe closes it. Tapping the icon
            // and then touching also closes it. Read replaces the menu with the access buttons.
            Assert.Contains("readButton Button", host.Run("swipe left"));
            Assert.DoesNotContain("readButton Button", host.Run("swipe right"));
            Assert.DoesNotContain("readButton Button", Run(host, "tap menuIconImageView", "touch"));
            string read = Run(host, "tap menuIconImageView", "tap readButton");
            Assert.Contains("canButton Button", read);
            Assert.DoesNotContain("readButton Button", read);
        }

        [Fact]
        public void TestActivitySwipesThroughItsPages()
        {
            var host = new Host("--activity", "TestActivity");

            // Two left swipes reach the page with the CAN field, and one right swipe goes back to
            // the page with canButton.
            Assert.Contains("password_text_edit EditText: [CAN]", Run(host, "swipe left", "swipe left"));
            Assert.Contains("canButton Button", host.Run("swipe right"));
        }

        [Fact]
        public void AboutShowsTheVersion()
        {
            var host = new Host();

            Assert.Contains("dialog: Про програму | Версія: 1.0.0.0", Run(host, "tap menuIconImageView", "tap aboutProgramButton"));
        }

        [Fact]
        public void MissingOrSwitchedOffNfcIsReported()
        {
            Assert.Contains("textView1 TextView: На цьому пристрої немає NFC", new Host("--no-nfc").Screen());

            var host = new Host();
            // The NFC dialog appears only once the read page is reached after NFC is switched off.
            Assert.Contains("dialog: NFC | NFC вимкнено.", Run(host, "nfc off", "tap menuIconImageView", "tap readButton"));
        }
    }
}
