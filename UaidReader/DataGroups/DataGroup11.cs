using UaidReader.Attributes;
using UaidReader.DataGroups.Interfaces;

namespace UaidReader.DataGroups
{
    /// <summary>
    /// DG11: 6B { 5F0E native name, 5F10 registry number, 5F11 place of birth }
    /// </summary>
    [Application(11)]
    public class DataGroup11 : IDataBlock
    {
        [Application(14)]
        public byte[] NameNative { get; set; }

        [Application(16)]
        public byte[] RegistryNumber { get; set; }

        [Application(17)]
        public byte[] PlaceOfBirth { get; set; }
    }
}
