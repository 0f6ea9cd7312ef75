/*
 * WPF value converter that turns resource keys into localized strings from AppResource. Both
 * directions use the resource culture rather than the one the binding passes in.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace InstallerViews.UserControls
{
    public class LabelConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            culture = Resources.AppResource.Culture;

            if (value == null) return null;

            // With the parameter "List", the value is treated as a list of keys, and a key with no
            // resource string is kept as is. For example, ["None","Foo"] becomes [localized None,
            // "Foo"] when only "None" has an entry.
            if (parameter != null && parameter.ToString() == "List")
            {
                return (value as System.Collections.Generic.List<string>).Select(item => Resources.AppResource.ResourceManager.GetString(item.ToString(), culture) != null ? Resources.AppResource.ResourceManager.GetString(item.ToString(), culture) : item).ToList();
            }

            // A single key with no resource entry yields null, unlike the list branch.
            return Resources.AppResource.ResourceManager.GetString(value.ToString(), culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            culture = Resources.AppResource.Culture;
            // The localized "None" text maps back to its key, and any other value passes through
            // unchanged.
            if (value.ToString() == Resources.AppResource.ResourceManager.GetString("None", culture))
            {
                return "None";
            }
            return value;
        }

        #endregion
    }
}
