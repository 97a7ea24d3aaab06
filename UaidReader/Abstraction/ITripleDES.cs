/*
 * A cipher is configured by Initialize with a key, an IV, a DesMode and a PaddingMode, which
 * defaults to PKCS7. Encrypt and Decrypt then work over buffer ranges given by offset and count.
 */
using System;
using UaidReader.Common;

namespace UaidReader.Abstraction
{
    public interface ITripleDES : IDisposable
    {
        void Initialize(byte[] key, byte[] iv, DesMode desMode, PaddingMode paddingMode = PaddingMode.PKCS7);

        int Encrypt(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset);
        
        int Decrypt(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset);
    }
}
