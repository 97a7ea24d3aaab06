using UaidReader.Attributes;
using UaidReader.DataGroups.Interfaces;

namespace UaidReader.DataGroups
{
    /// <summary>
    /// DG13: 6D { 04 small photo, 71 registration records, 72 marriage records }
    /// </summary>
    [Application(13)]
    public class DataGroup13 : IDataBlock
    {
        [OctetString]
        public byte[] SmallPhoto { get; set; }
    }
}
