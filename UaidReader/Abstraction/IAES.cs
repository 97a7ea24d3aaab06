using System;

namespace UaidReader.Abstraction
{
    /// <summary>
    /// Implements AES algorythm
    /// </summary>
    public interface IAES : IDisposable
    {
        /// <summary>
        /// Initializes encryption/decryption object
        /// </summary>
        /// <param name="key">cipher key</param>
        /// <param name="iv">initialization vector</param>
        /// <param name="keySize">key size in bits</param>
        void Initialize(byte[] key, byte[] iv, int keySize);

        int Encrypt(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset);

        int Decrypt(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset);
    }
}
