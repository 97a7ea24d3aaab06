namespace UaidReader.Abstraction
{
    /// <summary>
    /// Represents big integer
    /// </summary>
    public interface IBigInt
    {
    }
}
