using System;

namespace UaidReader.Extensions
{
    public static class ByteArrayExtensions
    {
        /// <summary>
        /// Uppercase hex pairs without separators, e.g. 0A FF gives "0AFF"
        /// </summary>
        public static string ToHex(this byte[] buffer)
        {
            return BitConverter.ToString(buffer).Replace("-", string.Empty);
        }
    }
}
