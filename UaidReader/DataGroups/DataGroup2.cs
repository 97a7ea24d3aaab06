using UaidReader.Attributes;
using UaidReader.DataGroups.Interfaces;

namespace UaidReader.DataGroups
{
    /// <summary>
    /// DG2: 75 { 7F61 { 02 01 01, 7F60 { 5F2E photo image } } }
    /// </summary>
    [Application(21)]
    public class DataGroup2 : IDataBlock
    {
        [Application(46)]
        public byte[] Photo { get; set; }
    }
}
