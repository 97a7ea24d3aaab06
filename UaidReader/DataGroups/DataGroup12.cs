using UaidReader.Attributes;
using UaidReader.DataGroups.Interfaces;

namespace UaidReader.DataGroups
{
    /// <summary>
    /// DG12: 6C { 5F19 issuing authority, 5F26 date of issue }
    /// </summary>
    [Application(12)]
    public class DataGroup12 : IDataBlock
    {
        [Application(25)]
        public byte[] Authority { get; set; }

        [Application(38)]
        public byte[] Issue { get; set; }
    }
}
