namespace UaidReader.Abstraction
{
    /// <summary>
    /// Base class of loggers
    /// </summary>
    public abstract class LoggerBase
    {
        /// <summary>
        /// Writes log
        /// </summary>
        /// <param name="message">log message</param>
        public abstract void Log(string message);
    }
}
