namespace UaidReader.Abstraction
{
    /// <summary>
    /// Provides in-app message notification
    /// </summary>
    public interface IMessageContext
    {
        /// <summary>
        /// Shows message
        /// </summary>
        /// <param name="title">message title</param>
        /// <param name="message">message</param>
        void ShowMessage(string title, string message);
        /// <summary>
        /// Shows error message
        /// </summary>
        /// <param name="title">message title</param>
        /// <param name="message">message</param>
        void ShowErrorMessage(string title, string message);
    }
}
