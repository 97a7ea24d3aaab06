namespace UaidReader.Core.Model
{
    /// <summary>
    /// Registration number of the tax payer; no card file carries it yet
    /// </summary>
    public class RegistrationTaxModel
    {
    }
}
