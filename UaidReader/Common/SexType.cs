/*
 * Is the type of IPassport.Sex. Male is 0, so an unset value reads as Male, not Unknown.
 */
namespace UaidReader.Common
{
    public enum SexType
    {
        Male,
        Female,
        Unknown
    }
}
