using System;

namespace UaidReader.Model
{
    /// <summary>
    /// A dated entry of the holder's history
    /// </summary>
    public class DateValue
    {
        public DateTime Date { get; set; }

        public string Value { get; set; }
    }
}
