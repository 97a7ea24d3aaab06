// Stand-in for the ID card chip: the holder record and secrets the stand-in card is built from.
using System.IO;
using System.Text.Json;

namespace IdCard
{
    /// <summary>
    /// A dated entry of the holder record: a registration place or a marriage record.
    /// </summary>
    public class CardRecord
    {
        /// <summary>
        /// Gets or sets the date, YYYYMMDD.
        /// </summary>
        public string Date { get; set; }

        /// <summary>
        /// Gets or sets the address or the marriage text.
        /// </summary>
        public string Value { get; set; }
    }

    /// <summary>
    /// The holder record of the stand-in card, read from its JSON file (camelCase names).
    /// </summary>
    public class CardData
    {
        public string Can { get; set; }

        public string Pin1 { get; set; }

        public string Pin2 { get; set; }

        public string Puk1 { get; set; }

        public string Puk2 { get; set; }

        /// <summary>
        /// Gets or sets the three TD1 lines of 30 characters.
        /// </summary>
        public string[] Mrz { get; set; }

        public string LastNameNative { get; set; }

        public string FirstNameNative { get; set; }

        public string MiddleName { get; set; }

        public string RegistryNumber { get; set; }

        public string PlaceOfBirth { get; set; }

        public string Authority { get; set; }

        public string IssueDate { get; set; }

        /// <summary>
        /// Gets or sets the photo file; after <see cref="Load"/> its full path.
        /// </summary>
        public string Photo { get; set; }

        /// <summary>
        /// Gets or sets the signature file; after <see cref="Load"/> its full path.
        /// </summary>
        public string Signature { get; set; }

        /// <summary>
        /// Gets or sets the registration places, oldest first.
        /// </summary>
        public CardRecord[] Registrations { get; set; }

        /// <summary>
        /// Gets or sets the marriage records, oldest first.
        /// </summary>
        public CardRecord[] Marriages { get; set; }

        /// <summary>
        /// Gets the MRZ key: document number, birth date and expiry date, each with its check digit.
        /// </summary>
        public string MrzKey
        {
            get { return this.Mrz[0].Substring(5, 10) + this.Mrz[1].Substring(0, 7) + this.Mrz[1].Substring(8, 7); }
        }

        /// <summary>
        /// Reads the JSON file; image names are taken relative to its folder.
        /// </summary>
        public static CardData Load(string jsonPath)
        {
            JsonSerializerOptions options = new JsonSerializerOptions
            {
                PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
                ReadCommentHandling = JsonCommentHandling.Skip
            };
            CardData data = JsonSerializer.Deserialize<CardData>(File.ReadAllText(jsonPath), options);
            string folder = Path.GetDirectoryName(Path.GetFullPath(jsonPath));
            data.Photo = Path.Combine(folder, data.Photo);
            data.Signature = Path.Combine(folder, data.Signature);
            return data;
        }
    }
}
