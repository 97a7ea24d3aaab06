/*
 * Names seven Brainpool curves. The last member implicitly equals 7, which is their count.
 */
namespace UaidReader.Common
{
    public enum BrainpoolRfc5639
    {
        brainpoolP160r1,
        brainpoolP192r1,
        brainpoolP224r1,
        brainpoolP256r1,
        brainpoolP320r1,
        brainpoolP384r1,
        brainpoolP512r1,
        eBrainpool_RFC_5639_curveCount
    }
}
