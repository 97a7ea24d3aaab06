/*
 * Lets a group of radio buttons share one AccessType binding: each button's converter parameter
 * names an enum member, and the button shows as checked when the bound value equals that member.
 */
using UaidReader.Common;
using System;
using System.Windows.Data;

namespace UaidReader.Desktop.Converters
{
    class RadioButtonBoolToAccessTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The parameter text is parsed by Enum.Parse on every call, so it must exactly name an
            // AccessType member or the parse throws.
            if((AccessType)value == (AccessType)Enum.Parse(typeof(AccessType), parameter.ToString()))
            {
                return true;
            }
            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only the button being checked writes its access type back.
            return (bool)value ? parameter : Binding.DoNothing;
        }
    }
}
