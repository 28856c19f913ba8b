/*
 * A validation rule that accepts only whole numbers divisible by ten, such as "30", "0" or "-20",
 * and rejects "25" or "abc" with a message.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Globalization;

namespace Evvinor.Plugin.MusicStore.Views.Controls
{
    public class PointCashValidationRule : ValidationRule
    {

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            string editvalue = value.ToString();
            int maxValue = -1;
            if (!int.TryParse(editvalue, out maxValue))
            {
                return new ValidationResult(false, "Value must be an integer");
            }
            // The remainder test ignores the sign, so negative multiples of ten pass as well.
            if (maxValue % 10 != 0)
            {
                return new ValidationResult(false, "Value must be 10 ");
            }
            return new ValidationResult(true, null);
        }
    } 
}
