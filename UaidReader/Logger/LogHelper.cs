using UaidReader.Abstraction;

namespace UaidReader.Logger
{
    /// <summary>
    /// Writes log messages through the logger that the program sets
    /// </summary>
    public static class LogHelper
    {
        public static LoggerBase Logger { get; set; }

        public static void Log(string message)
        {
            Logger?.Log(message);
        }
    }
}
