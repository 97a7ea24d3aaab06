/*
 * Lists BAC and PACE access by MRZ, CAN, PIN or PUK, plus PIN setup, change and reset options.
 */
namespace UaidReader.Common
{
    public enum AccessType
    {
        BacMrz,
        PaceMrz,
        PaceCan,
        PacePin1,
        PacePin2,
        PacePuk1,
        PacePuk2,
        TestControl,
        InitializationPin1,
        InitializationPin2,
        ChangePin1,
        ChangePin2,
        ResetPin1,
        ResetPin2
    }

}
