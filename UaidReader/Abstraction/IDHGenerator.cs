using Org.BouncyCastle.Math;

namespace UaidReader.Abstraction
{
    /// <summary>
    /// Generates Diffe-Hellman key
    /// </summary>
    public interface IDHGenerator
    {
        /// <summary>
        /// Diffie-Hellman public key
        /// </summary>
        BigInteger Public { get; }
        /// <summary>
        /// Diffie-Hellman private key
        /// </summary>
        BigInteger Private { get; }
        /// <summary>
        /// Sets the group from modulus p and generator g before Public, Private or
        /// CalculateSharedKey are used.
        /// </summary>
        void Initialize(BigInteger p, BigInteger g);
        /// <summary>
        /// Same as the two-argument form, with the subgroup order q and private value length l as
        /// well.
        /// </summary>
        void Initialize(BigInteger p, BigInteger g, BigInteger q, int l);
        /// <summary>
        /// Calculates Diffie-Hellman shared key
        /// </summary>
        /// <param name="publicKey">public key of a second side</param>
        /// <returns></returns>
        BigInteger CalculateSharedKey(BigInteger publicKey);
    }
}
