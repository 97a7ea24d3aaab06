using System.Threading.Tasks;
using UaidReader.Common;

namespace UaidReader.Abstraction
{
    /// <summary>
    /// Provides some methods for storing files
    /// </summary>
    public interface IFileSystemProvider
    {
        /// <summary>
        /// Saves data buffer as a file
        /// </summary>
        /// <param name="filePath">file path</param>
        /// <param name="buffer">data buffer</param>
        /// <param name="format">saved file format</param>
        /// <returns></returns>
        Task<bool> SaveDataToFileAsync(string filePath, byte[] buffer, DataFormat format);
        /// <summary>
        /// Gets data from stored file
        /// </summary>
        /// <param name="filePath">file path</param>
        /// <returns></returns>
        Task<byte[]> GetFileBufferAsync(string filePath);
    }
}
