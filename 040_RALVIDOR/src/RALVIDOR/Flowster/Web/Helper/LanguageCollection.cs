using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace RALVIDOR.Flowster.Web.Helper
{
    /// <summary>
    /// Represents the language collection class.
    /// </summary>
    public class LanguageCollection
    {
        /// <summary>
        /// The available languages
        /// </summary>
        private Dictionary<string, string> _availableLanguages = new Dictionary<string, string>();

        /// <summary>
        /// Initializes a new instance of the <see cref="LanguageCollection"/> class.
        /// </summary>
        public LanguageCollection()
        {
            // Keys are stored lowercase, because both lookup and Append lowercase the name.
            _availableLanguages.Add("german", "de-de");
            _availableLanguages.Add("english", "en-us");
        }

        /// <summary>
        /// Gets the <see cref="System.String"/> with the specified language name.
        /// </summary>
        /// <param name="languageName">Name of the language.</param>
        /// <returns>System.String.</returns>
        public string this[string languageName]
        {
            get
            {
                // A null name throws. Unknown names, and cultures the host does not list, fall
                // back to "en-us".
                if (_availableLanguages.ContainsKey(languageName.ToLower()))
                {
                    return ValidateLanguageCulture(_availableLanguages[languageName.ToLower()]) ?
                        _availableLanguages[languageName.ToLower()] : "en-us";
                }
                else
                    return "en-us";
            }
        }

        /// <summary>
        /// Appends the specified name.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="cultureName">Name of the culture.</param>
        /// <returns>bool.</returns>
        public bool Append(string name, string cultureName)
        {
            // Append returns false for an unknown culture or a name already present. Existing
            // entries are never overwritten. Both name and culture are stored lowercase.
            if (ValidateLanguageCulture(cultureName))
            {
                if (!_availableLanguages.ContainsKey(name.ToLower()))
                {
                    _availableLanguages.Add(name.ToLower(), cultureName.ToLower());
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Validates the language culture.
        /// </summary>
        /// <param name="languageName">Name of the language.</param>
        /// <returns>bool.</returns>
        private bool ValidateLanguageCulture(string languageName)
        {
            // The full culture list is fetched on every call, and its content depends on the
            // host's culture data.
            CultureInfo[] cultures = CultureInfo.GetCultures(CultureTypes.AllCultures);
            return cultures.Any(a => a.Name.ToLower() == languageName.ToLower());
        }
    }
}
