namespace UaidReader.Abstraction
{
    /// <summary>
    /// Generates ECDH keys
    /// </summary>
    public interface IECDHGenerator
    {
        /// <summary>
        /// Each of these works on encoded byte arrays rather than BigInteger values.
        /// </summary>
        byte[] GetSecret();
        byte[] Step2(byte[] pubKey, byte[] nonce);
        byte[] GetSharedKey(byte[] pubKey);
    }
}
