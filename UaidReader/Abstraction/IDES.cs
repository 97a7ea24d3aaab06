using System;
using UaidReader.Common;

namespace UaidReader.Abstraction
{
    /// <summary>
    /// Implements DES algorythm
    /// </summary>
    public interface IDES : IDisposable
    {
        /// <summary>
        /// Initializes encryption/decryption object
        /// </summary>
        /// <param name="key">cipher key</param>
        /// <param name="desMode">algorythm mode</param>
        /// <param name="paddingMode">buffer padding mode</param>
        void Initialize(byte[] key, DesMode desMode, PaddingMode paddingMode = PaddingMode.PKCS7);
        /// <summary>
        /// Encrypts buffer
        /// </summary>
        /// <param name="inputBuffer">source buffer</param>
        /// <param name="inputOffset">source buffer offset</param>
        /// <param name="inputCount">count of bytes to encrypt</param>
        /// <param name="outputBuffer">destination buffer</param>
        /// <param name="outputOffset">destination buffer offset</param>
        /// <returns></returns>
        int Encrypt(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset);
        /// <summary>
        /// Decrypts buffer
        /// </summary>
        /// <param name="inputBuffer">source buffer</param>
        /// <param name="inputOffset">source buffer offset</param>
        /// <param name="inputCount">count of bytes to decrypt</param>
        /// <param name="outputBuffer">destination buffer</param>
        /// <param name="outputOffset">destination buffer offset</param>
        /// <returns></returns>
        int Decrypt(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset);
    }
}
