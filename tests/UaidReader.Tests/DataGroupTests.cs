/*
 * Checks that DataGroupContext over an Asn1Reader maps BER-TLV buffers onto data group classes.
 * The cases are nested templates with multi-byte lengths, a tag that is absent, a root tag of a
 * different group, an octet-string field, and truncated or malformed lengths, which must throw
 * FormatException. Buffers come from the Tlv helper, so their lengths are computed rather than
 * written by hand.
 */
using System;
using System.Linq;
using System.Text;
using UaidReader.Asn1;
using UaidReader.DataGroups;
using UaidReader.Implementation;
using Xunit;

namespace UaidReader.Tests
{
    public class DataGroupTests
    {
        private readonly DataGroupContext context = new DataGroupContext(new Asn1Reader());

        [Fact]
        public void GetDataGroup_ReadsNestedValueWithLongLengths()
        {
            byte[] photo = Enumerable.Range(0, 300).Select(i => (byte)i).ToArray();
            // Lengths from the inside out: 5F2E is 5 + 300 = 305 and 7F60 is 5 + 305 = 310. Adding
            // the 3 bytes of 02 gives 7F61 content of 313 (0x139), and the root content is 5 + 313
            // = 318 (0x13E).
            byte[] buffer = Tlv("75", Tlv("7F61", Tlv("02", new byte[] { 0x01 }), Tlv("7F60", Tlv("5F2E", photo))));

            DataGroup2 dataGroup = this.context.GetDataGroup<DataGroup2>(buffer);

            Assert.Equal("7582013E7F61820139", Convert.ToHexString(buffer, 0, 9));
            Assert.Equal(photo, dataGroup.Photo);
        }

        [Fact]
        public void GetDataGroup_LeavesAbsentTagAtDefault()
        {
            // Each repeat is 13 UTF-8 bytes, because the Cyrillic letters take two bytes, so the
            // 130-byte value needs the 81 length form.
            byte[] place = Encoding.UTF8.GetBytes(string.Concat(Enumerable.Repeat("М. КИЇВ ", 10)));
            byte[] buffer = Tlv("6B", Tlv("5F0E", Encoding.UTF8.GetBytes("ШЕВЧЕНКО<<ТАРАС<ГРИГОРОВИЧ")), Tlv("5F11", place));

            DataGroup11 dataGroup = this.context.GetDataGroup<DataGroup11>(buffer);

            // The root content is 52 + 133 = 185 bytes, so its length is written as 81 B9.
            Assert.Equal(0x81, buffer[1]);
            Assert.Equal("ШЕВЧЕНКО<<ТАРАС<ГРИГОРОВИЧ", Encoding.UTF8.GetString(dataGroup.NameNative));
            Assert.Equal(place, dataGroup.PlaceOfBirth);
            // No registry number tag is present, so that property stays null.
            Assert.Null(dataGroup.RegistryNumber);
        }

        [Fact]
        public void GetDataGroup_RefusesForeignRoot()
        {
            // The root is 61 instead of 6B, so the 5F0E inside it is ignored and no exception is
            // raised.
            byte[] buffer = Tlv("61", Tlv("5F0E", new byte[] { 0x41 }));

            DataGroup11 dataGroup = this.context.GetDataGroup<DataGroup11>(buffer);

            Assert.Null(dataGroup.NameNative);
        }

        [Fact]
        public void GetDataGroup_FillsOctetStringProperty()
        {
            byte[] buffer = Tlv("6D", Tlv("04", new byte[] { 0xFF, 0xD8 }), Tlv("71", Tlv("5F26", Encoding.UTF8.GetBytes("20200101"))));

            DataGroup13 dataGroup = this.context.GetDataGroup<DataGroup13>(buffer);

            Assert.Equal(new byte[] { 0xFF, 0xD8 }, dataGroup.SmallPhoto);
        }

        /// <summary>
        /// The cases are a tag with no length, the indefinite length 80, a four-byte length of
        /// 0x01000000 far beyond the buffer, and a declared length of 5 with only 4 bytes
        /// following.
        /// </summary>
        [Theory]
        [InlineData("61")]
        [InlineData("6180")]
        [InlineData("618401000000")]
        [InlineData("61055F1F0141")]
        public void GetDataGroup_RefusesMalformedBuffer(string bufferHex)
        {
            Assert.Throws<FormatException>(() => this.context.GetDataGroup<DataGroup1>(Convert.FromHexString(bufferHex)));
        }

        /// <summary>
        /// Tag, then the length in the shortest form (81 from 128 bytes, 82 from 256), then the content
        /// </summary>
        private static byte[] Tlv(string tagHex, params byte[][] content)
        {
            byte[] value = content.SelectMany(c => c).ToArray();
            // For example, 300 bytes gives 82 01 2C, with the high byte first.
            byte[] length = value.Length < 0x80 ? new[] { (byte)value.Length }
                : value.Length < 0x100 ? new byte[] { 0x81, (byte)value.Length }
                : new byte[] { 0x82, (byte)(value.Length >> 8), (byte)value.Length };
            // The tag hex is copied as bytes, so two-byte tags such as 7F61 come through
            // unchanged.
            return Convert.FromHexString(tagHex).Concat(length).Concat(value).ToArray();
        }
    }
}
