/*
 * Declares DG7, read from application tag 7, with the signature image in application tag 67
 * (5F43).
 */
using UaidReader.Attributes;
using UaidReader.DataGroups.Interfaces;

namespace UaidReader.DataGroups
{
    /// <summary>
    /// DG7: 67 { 02 01 01, 5F43 signature image }
    /// </summary>
    [Application(7)]
    public class DataGroup7 : IDataBlock
    {
        [Application(67)]
        public byte[] Signature { get; set; }
    }
}
