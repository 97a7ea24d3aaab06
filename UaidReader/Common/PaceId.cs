/*
 * Gives three PACE identifiers: one 3DES variant and two AES-CMAC variants.
 */
namespace UaidReader.Common
{
    public enum PaceId
    {
        id_pas_3DS_CBC_CBC,
        id_pace_AES_CMAC_128,
        id_pace_AES_CMAC_256
    }
}
