/*
 * Runs a three-step elliptic-curve key exchange over a fixed curve built from the byte arrays
 * below. GetSecret must come first: it builds the domain parameters, draws a random scalar and
 * returns that scalar times the base point. Step2 multiplies the peer's point by the scalar, adds
 * nonce times the base point to form a new base point, draws a second scalar and returns the new
 * base point times it. GetSharedKey multiplies the peer's next point by the second scalar, so all
 * three calls share ecSpec, p, rnd and randomBuffer.
 */
using System;
using System.Linq;
using Org.BouncyCastle.Asn1.X9;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Math.EC;
using Org.BouncyCastle.Security;
using UaidReader.Logger;
using UaidReader.Abstraction;
using UaidReader.Extensions;
using UaidReader.Implementation;

namespace UaidReader.Crypto
{
    public class ECDHGenerator : IECDHGenerator
    {
        /// <summary>
        /// Read by the signed BigInteger constructor, so the leading 0x00 keeps the value positive;
        /// it serves as the field prime of the curve and as the modulus applied to scalars.
        /// </summary>
        private readonly Byte[] brainpoolP256r1_p = new Byte[] {
            0x00,
            0xA9,
            0xFB,
            0x57,
            0xDB,
            0xA1,
            0xEE,
            0xA9,
            0xBC,
            0x3E,
            0x66,
            0x0A,
            0x90,
            0x9D,
            0x83,
            0x8D,
            0x72,
            0x6E,
            0x3B,
            0xF6,
            0x23,
            0xD5,
            0x26,
            0x20,
            0x28,
            0x20,
            0x13,
            0x48,
            0x1D,
            0x1F,
            0x6E,
            0x53,
            0x77
        };

        /// <summary>
        /// A and B are read signed with no padding byte; both start below 0x80, so they come out
        /// positive.
        /// </summary>
        private readonly Byte[] brainpoolP256r1_A = new Byte[] {
            0x7D,
            0x5A,
            0x09,
            0x75,
            0xFC,
            0x2C,
            0x30,
            0x57,
            0xEE,
            0xF6,
            0x75,
            0x30,
            0x41,
            0x7A,
            0xFF,
            0xE7,
            0xFB,
            0x80,
            0x55,
            0xC1,
            0x26,
            0xDC,
            0x5C,
            0x6C,
            0xE9,
            0x4A,
            0x4B,
            0x44,
            0xF3,
            0x30,
            0xB5,
            0xD9
        };

        private readonly Byte[] brainpoolP256r1_B = new Byte[] {
            0x26,
            0xDC,
            0x5C,
            0x6C,
            0xE9,
            0x4A,
            0x4B,
            0x44,
            0xF3,
            0x30,
            0xB5,
            0xD9,
            0xBB,
            0xD7,
            0x7C,
            0xBF,
            0x95,
            0x84,
            0x16,
            0x29,
            0x5C,
            0xF7,
            0xE1,
            0xCE,
            0x6B,
            0xCC,
            0xDC,
            0x18,
            0xFF,
            0x8C,
            0x07,
            0xB6
        };

        /// <summary>
        /// The base point's coordinates are read with sign 1, because x begins with 0x8B and would
        /// otherwise be negative.
        /// </summary>
        private readonly Byte[] brainpoolP256r1_x = new Byte[] {
            0x8B,
            0xD2,
            0xAE,
            0xB9,
            0xCB,
            0x7E,
            0x57,
            0xCB,
            0x2C,
            0x4B,
            0x48,
            0x2F,
            0xFC,
            0x81,
            0xB7,
            0xAF,
            0xB9,
            0xDE,
            0x27,
            0xE1,
            0xE3,
            0xBD,
            0x23,
            0xC2,
            0x3A,
            0x44,
            0x53,
            0xBD,
            0x9A,
            0xCE,
            0x32,
            0x62
        };

        private readonly Byte[] brainpoolP256r1_y = new Byte[] {
            0x54,
            0x7E,
            0xF8,
            0x35,
            0xC3,
            0xDA,
            0xC4,
            0xFD,
            0x97,
            0xF8,
            0x46,
            0x1A,
            0x14,
            0x61,
            0x1D,
            0xC9,
            0xC2,
            0x77,
            0x45,
            0x13,
            0x2D,
            0xED,
            0x8E,
            0x54,
            0x5C,
            0x1D,
            0x54,
            0xC7,
            0x2F,
            0x04,
            0x69,
            0x97
        };

        /// <summary>
        /// Passed as the group order N of the domain parameters, with a cofactor of one; the
        /// leading 0x00 keeps it positive.
        /// </summary>
        private readonly Byte[] brainpoolP256r1_q = new Byte[] {
            0x00,
            0xA9,
            0xFB,
            0x57,
            0xDB,
            0xA1,
            0xEE,
            0xA9,
            0xBC,
            0x3E,
            0x66,
            0x0A,
            0x90,
            0x9D,
            0x83,
            0x8D,
            0x71,
            0x8C,
            0x39,
            0x7A,
            0xA3,
            0xB5,
            0x61,
            0xA6,
            0xF7,
            0x90,
            0x1E,
            0x0E,
            0x82,
            0x97,
            0x48,
            0x56,
            0xA7
        };

        private Org.BouncyCastle.Crypto.Parameters.ECDomainParameters ecSpec;

        private Org.BouncyCastle.Math.BigInteger p;

        /// <summary>
        /// The current private scalar: set by GetSecret, replaced in Step2 and used by
        /// GetSharedKey.
        /// </summary>
        private Org.BouncyCastle.Math.BigInteger randomBuffer;

        /// <summary>
        /// Kept so Step2 draws from the SecureRandom made in GetSecret; it is null until GetSecret
        /// runs.
        /// </summary>
        private Random rnd;

        public byte[] GetSecret()
        {
            // The domain parameters are rebuilt on each call; p and ecSpec are needed later by
            // Step2 and GetSharedKey.
            this.p = new BigInteger(brainpoolP256r1_p);

            BigInteger bintA = new BigInteger(brainpoolP256r1_A);
            BigInteger bintB = new BigInteger(brainpoolP256r1_B);
            BigInteger bintX = new BigInteger(1, brainpoolP256r1_x);
            BigInteger bintY = new BigInteger(1, brainpoolP256r1_y);
            BigInteger bintQ = new BigInteger(brainpoolP256r1_q);

            FpCurve curve = new FpCurve(this.p, bintA, bintB);
            ECPoint g = curve.CreatePoint( bintX, bintY);
            X9ECParameters x9EC = new X9ECParameters( curve, g, bintQ, BigInteger.One);

            this.ecSpec = new ECDomainParameters(x9EC.Curve, x9EC.G, x9EC.N, x9EC.H);

            // 32 random bytes read as an unsigned integer give a scalar below 2^256, which is then
            // reduced mod p.
            Byte[] randomBuffer = new Byte[32];

            this.rnd = new SecureRandom();
            this.rnd.NextBytes(randomBuffer);

            this.randomBuffer = new BigInteger(1, randomBuffer);
            ECPoint secret = g.Multiply(this.randomBuffer.Mod(this.p));

            // Logs the public point as hex before returning it.
            LogHelper.Log(secret.GetEncoded().ToHex());

            return secret.GetEncoded();
        }

        public byte[] Step2(byte[] pubKey, byte[] nonce)
        {
            // The peer key splits into one leading format byte, 32 bytes of X and the remainder as
            // Y; a 65-byte key gives X from bytes 1–32 and Y from bytes 33–64.
            byte[] pubKeyX = pubKey.Skip(1).Take(32).ToArray();
            byte[] pubKeyY = pubKey.Skip(33).ToArray();

            ECPoint S = this.ecSpec.Curve.CreatePoint(
                   new BigInteger(1, pubKeyX),
                   new BigInteger(1, pubKeyY)
            );

            // The first shared point, computed with the GetSecret scalar before that scalar is
            // replaced below.
            S = S.Multiply(this.randomBuffer.Mod(p));

            BigInteger nonceValue = new BigInteger(1, nonce);
            // The nonce bytes are read as an unsigned integer and multiply the original base
            // point.
            ECPoint G = new FpPoint(ecSpec.Curve, this.ecSpec.G.X, this.ecSpec.G.Y)
                .Multiply(nonceValue);

            // The sum of both points is the base point for the rest of the exchange.
            G = G.Add(S);

            byte[] randomBuffer = new Byte[32];
            rnd.NextBytes(randomBuffer);

            // Overwrites the first scalar, so GetSharedKey uses this one.
            this.randomBuffer = new BigInteger(1, randomBuffer);

            // Returns the new scalar times the new base point, encoded.
            return new FpPoint(this.ecSpec.Curve, G.X, G.Y)
                  .Multiply(this.randomBuffer.Mod(this.p))
                  .GetEncoded();
        }

        public byte[] GetSharedKey(byte[] pubKey)
        {
            byte[] pubKeyX = pubKey.Skip(1).Take(32).ToArray();
            byte[] pubKeyY = pubKey.Skip(33).ToArray();

            ECPoint T = this.ecSpec.Curve.CreatePoint(
                   new BigInteger(1, pubKeyX),
                   new BigInteger(1, pubKeyY)
            );

            // Uses the scalar drawn in Step2 and returns the whole encoded point, not only its X
            // coordinate.
            T = T.Multiply(this.randomBuffer.Mod(this.p));

            return T.GetEncoded();
        }
    }
}
