namespace UaidReader.Abstraction
{
    /// <summary>
    /// Authenticates messages with keys (Message Authentication Code)
    /// </summary>
    public interface IMAC
    {
        /// <summary>
        /// Encrypts buffer and generate MAC for source buffer
        /// </summary>
        /// <param name="key">mac key</param>
        /// <param name="data">source buffer</param>
        /// <returns></returns>
        byte[] Encrypt(byte[] key, byte[] data);
    }
}
