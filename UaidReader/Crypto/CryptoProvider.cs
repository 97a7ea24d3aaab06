/*
 * Hands out the crypto primitives through their interfaces, building a new object on each call, so
 * keys and state set on one are never seen by another caller.
 */
using UaidReader.Abstraction;

namespace UaidReader.Crypto
{
    public class CryptoProvider : ICryptoProvider
    {
        public IDES CreateDes()
        {
            return new Des();
        }

        public IDHGenerator CreateDhGenerator()
        {
            return new DHGenerator();
        }

        public ISHA1 CreateSha1()
        {
            return new Sha1();
        }

        public ITripleDES CreateTripleDes()
        {
            return new TripleDES();
        }

        public IECDHGenerator CreateEcdhGenerator()
        {
            return new ECDHGenerator();
        }

        public IAES CreateAes()
        {
            return new Aes();
        }

        /// <summary>
        /// Returns a Sha256 typed as ISHA1, so ComputeHash on the result gives 32-byte digests
        /// instead of 20.
        /// </summary>
        public ISHA1 CreateSha256()
        {
            return new Sha256();
        }

        public IMAC CreateMac()
        {
            return new Mac();
        }
    }
}
