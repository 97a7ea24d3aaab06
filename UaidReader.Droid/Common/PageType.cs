namespace UaidReader.Droid.Common
{
    /// <summary>
    /// The pages of MainActivity's pager; each value is the page's position.
    /// </summary>
    public enum PageType
    {
        Welcome = 0,
        Read = 1,
        InputCan = 2,
        InputPin1 = 3,
        InputPin2 = 4,
        ChangePin1 = 5,
        ChangePin2 = 6,
        ResetPin1 = 7,
        ResetPin2 = 8,
        ChangePinPuk = 9,
        PassportInfo = 10
    }
}
