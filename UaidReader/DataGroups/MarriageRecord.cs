using UaidReader.Attributes;
using UaidReader.DataGroups.Interfaces;

namespace UaidReader.DataGroups
{
    /// <summary>
    /// A DG13 marriage record: 72 { 5F26 date, 5F1A text }
    /// </summary>
    [Application(18)]
    public class MarriageRecord : IDataBlock
    {
        [Application(38)]
        public byte[] Date { get; set; }

        [Application(26)]
        public byte[] Text { get; set; }
    }
}
