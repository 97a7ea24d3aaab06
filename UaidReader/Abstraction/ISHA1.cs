/*
 * Computes a hash of a whole byte array in one call and is disposable.
 */
using System;

namespace UaidReader.Abstraction
{
    public interface ISHA1 : IDisposable
    {
        byte[] ComputeHash(byte[] buffer);
    }
}
