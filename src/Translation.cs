/*
 * Switches the application's UI language by reordering the merged WPF resource dictionaries, saves
 * the choice in the user settings, and looks up localized strings by resource key, formatting them
 * with arguments. The setter re-appends the fallback dictionary first and the requested one last,
 * so keys in the requested language win while keys it lacks still resolve from the fallback.
 * Lookups return marker strings instead of throwing when a key is missing or its format fails.
 */
using System.Linq;
using System.Windows;
using System.Windows.Media.Animation;

namespace Elvelor.Terminal
{
    internal class Translation
    {
        public const string FallbackLanguage = "en";
        public static string Culture
        {
            get
            {
                return Properties.Settings.Default.language;
            }
            set
            {
                // The lookups below search this list, so removing and re-adding entries in the
                // live collection does not disturb them.
                var currentDictionaries = new System.Collections.Generic.List<ResourceDictionary>();
                foreach (var dictionary in Application.Current.Resources.MergedDictionaries)
                {
                    currentDictionaries.Add(dictionary);
                }
                // first, set the fallback culture to make sure
                // that we are able to some functions without
                // null resources.
                string fallbackCulture = $"translations/{FallbackLanguage}.xaml";
                var fallbackDictionary = currentDictionaries.FirstOrDefault(d => d.Source.OriginalString == fallbackCulture);
                if (fallbackDictionary != null)
                {
                    // Make sure the requested culture overwrites
                    // any translations previously defined in
                    // the fallback culture.
                    Application.Current.Resources.MergedDictionaries.Remove(fallbackDictionary);
                    Application.Current.Resources.MergedDictionaries.Add(fallbackDictionary);
                }
                string requestedCulture = $"translations/{value}.xaml";
                var requestedDictionary = currentDictionaries.FirstOrDefault(d => d.Source.OriginalString == requestedCulture);
                // For example, a value of "xx" with no translations/xx.xaml loaded selects the
                // fallback dictionary and stores "en" in the setting, not "xx".
                if (requestedDictionary == null)
                {
                    // Language does not exist. Use the fallback language instead.
                    requestedCulture = $"translations/{FallbackLanguage}.xaml";
                    requestedDictionary = currentDictionaries.FirstOrDefault(d => d.Source.OriginalString == requestedCulture);
                    lock (Properties.Settings.Default)
                    {
                        Properties.Settings.Default.language = FallbackLanguage;
                    }
                }
                else
                {
                    lock (Properties.Settings.Default)
                    {
                        Properties.Settings.Default.language = value;
                    }
                }
                lock (Properties.Settings.Default)
                {
                    Properties.Settings.Default.Save();
                }
                // This can still be null when the fallback dictionary itself is not loaded, in
                // which case only the setting changes.
                if (requestedDictionary != null)
                {
                    Application.Current.Resources.MergedDictionaries.Remove(requestedDictionary);
                    Application.Current.Resources.MergedDictionaries.Add(requestedDictionary);
                }
            }
        }
		
		public static string get(string key, params string[] args)
		{
            if (Application.Current == null)
            {
                return string.Empty;
            }
            // Resolved with merged dictionaries added later taking precedence, which is why the
            // setter moves the requested language to the end; null means no dictionary defines the
            // key.
            var str = Application.Current.TryFindResource(key);
            if (str == null)
            {
                return "MISSING STRING";
            }
            else
            {
                try
                {
		            // A non-string resource fails the cast, and a placeholder beyond the supplied
		            // arguments, such as "{1}" with one argument, fails string.Format; both cases
		            // reach the catch.
		            return string.Format((string)str, args);
                }
                catch
                {
                    return "WRONG FORMATTED STRING";
                }
            }
		}
    }
}
