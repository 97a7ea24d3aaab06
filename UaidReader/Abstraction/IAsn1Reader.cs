namespace UaidReader.Abstraction
{
    /// <summary>
    /// Reads values from BER-TLV encoded buffers
    /// </summary>
    public interface IAsn1Reader
    {
        /// <summary>
        /// Checks that the root tag of the buffer is the application tag with the given number
        /// </summary>
        bool CheckRoot(byte[] buffer, int id);

        /// <summary>
        /// Returns the value of the first application tag with the given number below the root,
        /// or null
        /// </summary>
        object ReadApplication(byte[] buffer, int id);

        /// <summary>
        /// Returns the value of the first octet string below the root, or null
        /// </summary>
        object ReadFirstOctetString(byte[] buffer);
    }
}
