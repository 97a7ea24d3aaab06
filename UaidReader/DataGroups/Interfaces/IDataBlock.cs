namespace UaidReader.DataGroups.Interfaces
{
    /// <summary>
    /// Marks a class that <see cref="UaidReader.Abstraction.IDataGroupContext"/> fills from a data group
    /// </summary>
    public interface IDataBlock
    {
    }
}
