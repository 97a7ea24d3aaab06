using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using UaidReader.Abstraction;

namespace UaidReader.Crypto
{
    public class Aes : IAES
    {
        private bool disposed;

        private bool isInitialized;

        private System.Security.Cryptography.Aes cryptor;
        private ICryptoTransform encryptor;
        private ICryptoTransform decryptor;

        public Aes()
        {
            this.isInitialized = false;
            this.cryptor = System.Security.Cryptography.Aes.Create();
        }

        /// <summary>
        /// Block size is set equal to keySize, so keySize must be a block size the platform
        /// accepts; the key is cut to keySize / 8 bytes, e.g. 128 gives 16 bytes from a longer
        /// buffer.
        /// </summary>
        public void Initialize(byte[] key, byte[] iv, int keySize)
        {
            this.cryptor.KeySize = keySize;
            // BlockSize is assigned before IV, so the IV length must match keySize / 8 bytes.
            this.cryptor.BlockSize = keySize;

            this.cryptor.IV = iv;
            this.cryptor.Key = key.Take(keySize / 8).ToArray();
            // With no padding, callers must pass whole blocks to Encrypt and Decrypt.
            this.cryptor.Padding = PaddingMode.None;
            this.isInitialized = true;
        }

        public int Encrypt(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
        {
            if (!this.isInitialized)
            {
                throw new InvalidOperationException("Not initialized.");
            }

            // The transform is created lazily on first use and then reused, so calling Initialize
            // again after a transform exists does not change the key it uses.
            if (this.encryptor == null)
            {
                this.encryptor = this.cryptor.CreateEncryptor();
            }

            return this.encryptor.TransformBlock(inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset);
        }

        public int Decrypt(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
        {
            if (!this.isInitialized)
            {
                throw new InvalidOperationException("Not initialized.");
            }

            if (this.decryptor == null)
            {
                this.decryptor = this.cryptor.CreateDecryptor();
            }

            return this.decryptor.TransformBlock(inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset);
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposing releases the transforms and clears isInitialized, so later Encrypt or Decrypt
        /// calls throw InvalidOperationException.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (this.disposed)
            {
                return;
            }

            if (disposing)
            {
                if (this.encryptor != null)
                {
                    this.encryptor.Dispose();
                }

                if (this.decryptor != null)
                {
                    this.decryptor.Dispose();
                }

                this.isInitialized = false;
            }

            this.disposed = true;
        }
    }
}
