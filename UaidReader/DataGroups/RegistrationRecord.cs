using UaidReader.Attributes;
using UaidReader.DataGroups.Interfaces;

namespace UaidReader.DataGroups
{
    /// <summary>
    /// A DG13 registration record: 71 { 5F26 date, 5F42 address }
    /// </summary>
    [Application(17)]
    public class RegistrationRecord : IDataBlock
    {
        [Application(38)]
        public byte[] Date { get; set; }

        [Application(66)]
        public byte[] Address { get; set; }
    }
}
