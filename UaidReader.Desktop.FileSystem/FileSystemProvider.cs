/*
 * Reads a whole file into a byte array, and writes a byte array to a file as one line of
 * space-separated hexadecimal pairs.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using UaidReader.Abstraction;
using UaidReader.Common;

namespace UaidReader.Desktop.FileSystem
{
    public class FileSystemProvider : IFileSystemProvider
    {
        public async Task<byte[]> GetFileBufferAsync(string filePath)
        {
            // Read access only, shared, so a read-only file or one open elsewhere can be read.
            using (var fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                // The buffer is sized from the file length when the file is opened, and
                // ReadExactlyAsync throws if the file supplies fewer bytes.
                byte[] buffer = new byte[fs.Length];
                await fs.ReadExactlyAsync(buffer,0, buffer.Length);
                return buffer;
            } 
        }

        public async Task<bool> SaveDataToFileAsync(string filePath, byte[] buffer, DataFormat format)
        {
            // An empty buffer writes nothing, leaves any existing file untouched and reports
            // false.
            if (buffer.Length == 0)
            {
                return false;
            }

            try
            {
                using (var fs = new FileStream(filePath, FileMode.Create))
                {
                    using (var sw = new StreamWriter(fs))
                    {
                        // For example, the bytes 0x0A and 0xFF become "0A FF"; the format argument
                        // does not change this output.
                        var text = BitConverter.ToString(buffer).Replace('-', ' ');
                        await sw.WriteLineAsync(text);
                        await sw.FlushAsync();
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
