using UaidReader.DataGroups.Interfaces;

namespace UaidReader.Abstraction
{
    /// <summary>
    /// Provides the creation of an object based on data buffer
    /// </summary>
    public interface IDataGroupContext
    {
        /// <summary>
        /// Creates an object from buffer
        /// </summary>
        /// <typeparam name="T">any object implemented the interface <see cref="IDataBlock"/></typeparam>
        /// <param name="dataGroupBuffer">DataGroup buffer</param>
        /// <returns></returns>
        T GetDataGroup<T>(byte[] dataGroupBuffer)
            where T : new();
    }
}
