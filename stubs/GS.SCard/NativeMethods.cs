// Stand-in for GS.SCard's NativeMethods: the PC/SC success code.
namespace GS.SCard
{
    public static class NativeMethods
    {
        /// <summary>
        /// What a PC/SC function returns when it succeeds (SCARD_S_SUCCESS)
        /// </summary>
        public const int ERROR_SUCCESS = 0;
    }
}
