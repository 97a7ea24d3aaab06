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
        /// AES has one block size, 128 bits, whatever the key size; the key is cut to keySize / 8
        /// bytes, e.g. 128 gives 16 bytes from a longer buffer.
        /// </summary>
        public void Initialize(byte[] key, byte[] iv, int keySize)
        {
            this.cryptor.KeySize = keySize;
            // BlockSize is assigned before IV, so the IV must be 16 bytes.
            this.cryptor.BlockSize = 128;

            this.cryptor.IV = iv;
            this.cryptor.Key = key.Take(keySize / 8).ToArray();
            // With no padding, callers must pass whole blocks to Encrypt and Decrypt.
            this.cryptor.Padding = PaddingMode.None;
            // New settings take new transforms at the next Encrypt or Decrypt.
            this.encryptor?.Dispose();
            this.decryptor?.Dispose();
            this.encryptor = null;
            this.decryptor = null;
            this.isInitialized = true;
        }

        public int Encrypt(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
        {
            if (!this.isInitialized)
            {
                throw new InvalidOperationException("Not initialized.");
            }

            // The transform is created lazily on first use after Initialize and then reused.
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

                this.cryptor.Dispose();
                this.isInitialized = false;
            }

            this.disposed = true;
        }
    }
}
