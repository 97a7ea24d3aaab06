/*
 * Wraps the .NET Triple DES provider behind ITripleDES and also takes an IV. Initialize configures
 * the provider, Encrypt and Decrypt each create one transform lazily and then reuse it, and
 * Dispose tears everything down. Reused transforms carry CBC chaining across calls, so a message
 * split over several Encrypt calls chains as one; Initialize resets that by discarding both
 * transforms.
 */
using System;
using System.Security.Cryptography;
using UaidReader.Common;
using UaidReader.Abstraction;
using PaddingMode = UaidReader.Common.PaddingMode;

namespace UaidReader.Crypto
{
	class TripleDES : ITripleDES
    {
        private bool disposed;

        private TripleDESCryptoServiceProvider cryptor;

        private bool isInitialized;
        private ICryptoTransform encryptor;
        private ICryptoTransform decryptor;

        public TripleDES()
        {
            this.isInitialized = false;
            this.cryptor = new TripleDESCryptoServiceProvider();
        }

        public void Initialize(
            byte[] key,
            byte[] iv,
            DesMode desMode,
            PaddingMode paddingMode
            )
        {
            // The key must be 16 or 24 bytes and the IV 8 bytes, the sizes the provider accepts;
            // the IV only matters in CBC.
            this.cryptor.Key = key;
            this.cryptor.IV = iv;
            // An unmatched DesMode leaves the mode unchanged, just as an unmatched padding below
            // leaves the padding.
            if (desMode == DesMode.CBC)
            {
                this.cryptor.Mode = CipherMode.CBC;
            }
            else if (desMode == DesMode.ECB)
            {
                this.cryptor.Mode = CipherMode.ECB;
            }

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

        public int Encrypt(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
        {
            if (!this.isInitialized)
            {
                throw new InvalidOperationException("Not initialized.");
            }

            // Created at first use after Initialize, which drops the one before.
            if (this.encryptor == null)
            {
                this.encryptor = this.cryptor.CreateEncryptor();
            }

            // Returns the count written at outputOffset; input should be whole 8-byte blocks, e.g.
            // 24 bytes in gives 24 out, and no padding is added here.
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

            // Kept apart from the encryptor so that encryption and decryption each keep their own
            // chaining state.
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
            // Guards against repeat Dispose calls, so the provider is released only once.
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
                // Through this flag, Encrypt and Decrypt fail with InvalidOperationException after
                // disposal.
                this.isInitialized = false;
            }

            this.disposed = true;
        }
    }
}
