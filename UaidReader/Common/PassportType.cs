/*
 * Is the type of IPassport.Type. P is 0, so an unset value reads as P.
 */
namespace UaidReader.Common
{
    public enum PassportType
    {
        P, I
    }

}
