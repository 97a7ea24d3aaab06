/*
 * Declares DG1, read from application tag 1, with its MRZ in application tag 31.
 */
using UaidReader.Attributes;
using UaidReader.DataGroups.Interfaces;

namespace UaidReader.DataGroups
{
    /// <summary>
    /// DG1: 61 { 5F1F MRZ }
    /// </summary>
    [Application(1)]
    public class DataGroup1 : IDataBlock
    {
        [Application(31)]
        public byte[] Mrz { get; set; }
    }
}
