/*
 * Performs finite-field Diffie-Hellman with BouncyCastle. Initialize takes the group and draws a
 * fresh random key pair, Public is what goes to the peer, and CalculateSharedKey combines the
 * peer's value with the stored private key. Initialize must run first: CalculateSharedKey uses
 * both stored fields, and Private and Public read null until then.
 */
using System.Security.Cryptography;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Security;
using UaidReader.Abstraction;

namespace UaidReader.Crypto
{
    public class DHGenerator : IDHGenerator
    {
        /// <summary>
        /// Kept so that the peer's public value is bound to the same group in CalculateSharedKey.
        /// </summary>
        private DHParameters parameters;

        private AsymmetricCipherKeyPair keyPair;

        public BigInteger Private
        {
            get
            {
                if (this.keyPair == null)
                {
                    return null;
                }

                return (keyPair.Private as DHPrivateKeyParameters).X;
            }
        }

        public BigInteger Public
        {
            get
            {
                if (this.keyPair == null)
                {
                    return null;
                }

                return (this.keyPair.Public as DHPublicKeyParameters).Y;
            }
        }

        public void Initialize(BigInteger bintP, BigInteger bintG)
        {
            this.parameters = new DHParameters(bintP, bintG);
            KeyGenerationParameters kgp = new DHKeyGenerationParameters(
                   new SecureRandom(), this.parameters
            );

            IAsymmetricCipherKeyPairGenerator kpg = GeneratorUtilities.GetKeyPairGenerator("DH");
            kpg.Init(kgp);

            this.keyPair = kpg.GenerateKeyPair();
        }

        /// <summary>
        /// The extra q and l go into DHParameters, where l is the private value length in bits used
        /// by the key generator.
        /// </summary>
        public void Initialize(BigInteger bintP, BigInteger bintG, BigInteger bintQ, int l)
        {
            this.parameters = new DHParameters(bintP, bintG, bintQ, l);
            KeyGenerationParameters kgp = new DHKeyGenerationParameters(
                   new SecureRandom(), this.parameters
                );

            IAsymmetricCipherKeyPairGenerator kpg = GeneratorUtilities.GetKeyPairGenerator("DH");
            kpg.Init(kgp);

            this.keyPair = kpg.GenerateKeyPair();
        }

        /// <summary>
        /// Returns the peer value raised to the private exponent mod p; with p = 23, private 6 and
        /// peer value 8, that is 8^6 mod 23 = 13.
        /// </summary>
        public BigInteger CalculateSharedKey(BigInteger publicKey)
        {
            DHPublicKeyParameters parameters = new DHPublicKeyParameters(publicKey, this.parameters);
            IBasicAgreement dhb = AgreementUtilities.GetBasicAgreement("DH");

            dhb.Init(this.keyPair.Private);
            return dhb.CalculateAgreement(parameters);
        }
    }
}
