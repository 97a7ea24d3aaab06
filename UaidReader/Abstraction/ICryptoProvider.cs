/*
 * Declares one factory method per cryptographic primitive, so callers get hash, cipher, MAC and
 * key-agreement objects without naming concrete implementations.
 */
namespace UaidReader.Abstraction
{
    /// <summary>
    /// Provides methods for creating cryptographical objects
    /// </summary>
    public interface ICryptoProvider
    {
        ISHA1 CreateSha1();
        ISHA1 CreateSha256();
        ITripleDES CreateTripleDes();
        IDES CreateDes();
        IAES CreateAes();
        IMAC CreateMac();
        IDHGenerator CreateDhGenerator();
        IECDHGenerator CreateEcdhGenerator();
    }
}
