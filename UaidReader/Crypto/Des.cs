/*
 * Wraps the .NET DES provider behind IDES. Initialize sets key, mode and padding, and Encrypt and
 * Decrypt push blocks through transforms created on first use. Because only TransformBlock is
 * called, a transform keeps its chaining state from one call to the next; calling Initialize again
 * drops both transforms so the next call starts fresh. Dispose frees the transforms and the
 * provider and clears the initialized flag, so later calls throw InvalidOperationException.
 */
using System;
using System.Security.Cryptography;
using UaidReader.Abstraction;
using UaidReader.Common;
using PaddingMode = UaidReader.Common.PaddingMode;

namespace UaidReader.Crypto
{
    class Des : IDES
    {
        private bool disposed;

        /// <summary>
        /// Holds key, mode and padding; each transform takes the settings in force when it is
        /// created.
        /// </summary>
        private DESCryptoServiceProvider cryptor;

        private bool isInitialized;
  
        private ICryptoTransform encryptor;

        private ICryptoTransform decryptor;

        public Des()
        {
            this.isInitialized = false;
            this.cryptor = new DESCryptoServiceProvider();
        }

        public void Initialize(
            byte[] key,
            DesMode desMode,
            PaddingMode paddingMode
        )
        {
            // A DES key is 8 bytes; the setter rejects other lengths with an exception.
            this.cryptor.Key = key;
            // A DesMode other than CBC or ECB leaves the mode as it was.
            if (desMode == DesMode.CBC)
            {
                this.cryptor.Mode = CipherMode.CBC;
            }
            else if (desMode == DesMode.ECB)
            {
                this.cryptor.Mode = CipherMode.ECB;
            }

            // Any other PaddingMode likewise keeps the previous padding.
            if (paddingMode == PaddingMode.None)
            {
                this.cryptor.Padding = System.Security.Cryptography.PaddingMode.None;
            }
            else if (paddingMode == PaddingMode.Zeros)
            {
                this.cryptor.Padding = System.Security.Cryptography.PaddingMode.Zeros;
            }

            // New settings take new transforms at the next Encrypt or Decrypt.
            this.encryptor?.Dispose();
            this.decryptor?.Dispose();
            this.encryptor = null;
            this.decryptor = null;
            this.isInitialized = true;
        }

        public int Encrypt(
            byte[] inputBuffer,
            int inputOffset,
            int inputCount,
            byte[] outputBuffer,
            int outputOffset
        )
        {
            if (!this.isInitialized)
            {
                throw new InvalidOperationException("Not initialized.");
            }

            // The encryptor is built from the settings in force at first use after Initialize.
            if (this.encryptor == null)
            {
                this.encryptor = this.cryptor.CreateEncryptor();
            }

            // Returns the number of bytes written; TransformBlock adds no padding, so inputCount
            // should be whole 8-byte blocks, e.g. 16 bytes in gives 16 out.
            return this.encryptor.TransformBlock(
                inputBuffer,
                inputOffset,
                inputCount,
                outputBuffer,
                outputOffset
            );
        }

        public int Decrypt(
            byte[] inputBuffer,
            int inputOffset,
            int inputCount,
            byte[] outputBuffer,
            int outputOffset)
        {
            if (!this.isInitialized)
            {
                throw new InvalidOperationException("Not initialized.");
            }

            if (this.decryptor == null)
            {
                this.decryptor = this.cryptor.CreateDecryptor();
            }

            return this.decryptor.TransformBlock(
                   inputBuffer,
                   inputOffset,
                   inputCount,
                   outputBuffer,
                   outputOffset
            );
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Repeat Dispose calls return here, so the provider is released only once.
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
                // Cleared so that Encrypt and Decrypt throw InvalidOperationException instead of
                // using disposed objects.
                this.isInitialized = false;
            }

            this.disposed = true;
        }
    }
}
