/*
 * Turns an underscore-separated identifier into display text for a user. It first looks the
 * identifier up in an XML word list in a Resources folder beside the executing assembly, taking
 * the entry that matches the user's short language code. If that lookup finds nothing, it formats
 * the identifier itself. The user's language comes from FlowsterContext's user-language rows, then
 * the language flagged as default, then "en". Parsed words build up in a per-instance dictionary
 * that later calls on the same instance reuse.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using RALVIDOR.Flowster.LanguageManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Languages;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Xml.Linq;
using Microsoft.EntityFrameworkCore;

namespace RALVIDOR.Flowster.LanguageManagementService
{
    public class LanguageManagementService : ILanguageManagementService
    {
        private FlowsterMasterContext _flowsterMasterContext;
        private FlowsterContext _flowsterContext;
        /// <summary>
        /// Keyed by a word element's first attribute value; each list has one entry per child
        /// element, named by its language code. Keys are only added, so the first occurrence of a
        /// key wins.
        /// </summary>
        private Dictionary<string, List<FlowsterLanguage>> _wordDictionary = new Dictionary<string, List<FlowsterLanguage>>();

        public LanguageManagementService(FlowsterMasterContext flowsterMasterContext, FlowsterContext flowsterContext)
        {
            _flowsterMasterContext = flowsterMasterContext;
            _flowsterContext = flowsterContext;
        }

        public async Task<string> TranslateString(string name, int userId, TranslateTypesEnum typeLanguage = TranslateTypesEnum.UpperFirstLetters)
        {
            // Blank input returns an empty string before any database or file access.
            if (string.IsNullOrWhiteSpace(name)) {
                return "";
            }

            // An empty catch swallows any exception from the lookups, the path or the XML parsing,
            // so a failure falls through to the formatting below.
            try {
                var languageShortName = await GetUserLanguageShortName(userId);
                var xmlFilePath = await GetTranslationFilePath();
                // The file is re-read on each call, but keys already stored are skipped.
                await ParseLanguageXML(xmlFilePath);

                if (_wordDictionary.ContainsKey(name)) {
                    // Compares child element names exactly with the short code, e.g. a user
                    // language "de-AT" needs a <de> element.
                    var text = _wordDictionary[name].FirstOrDefault(a => a.Type == languageShortName);
                    if (text != null) {
                        return text.Word;
                    }
                }
            } catch { }

            // Example: "order_total" gives "Order Total" (UpperFirstLetters), "ORDER TOTAL"
            // (UpperAllLetters) or "Order total" (OnlyFirst). Other types keep the segments
            // unchanged.
            var alfanumericStrings = name.Split('_');
            var words = new List<string>();
            // Lets OnlyFirst capitalise just the first segment.
            var firstWord = false;

            foreach (var name2 in alfanumericStrings) {
                if (typeLanguage == TranslateTypesEnum.UpperFirstLetters) {
                    words.Add(await UppercaseFirst(name2));
                } else if (typeLanguage == TranslateTypesEnum.UpperAllLetters) {
                    words.Add(name2.ToUpper());
                } else if (typeLanguage == TranslateTypesEnum.OnlyFirst) {
                    if (!firstWord) {
                        firstWord = true;
                        words.Add(await UppercaseFirst(name2));
                    } else {
                        words.Add(name2);
                    }
                } else {
                    words.Add(name2);
                }
            }
            // Consecutive underscores give empty segments and therefore doubled spaces.
            return string.Join(" ", words.ToArray());
        }

        public async Task<string> GetUserLanguageShortName(int userId)
        {
            // Include loads the related Language so that its ShortName can be read.
            var userLanguage = await _flowsterContext.UserLanguages.Include(o => o.Language).FirstOrDefaultAsync(o => o.GroupChildId == userId);
            if (userLanguage == null) {
                return await GetDefaultLanguageShortName();
            }
            // Keeps the text before the first hyphen, e.g. "en-US" gives "en"; a name without a
            // hyphen is returned whole.
            return userLanguage.Language.ShortName.Split('-')[0];
        }

        public async Task<string> GetDefaultLanguageShortName()
        {
            var language = await _flowsterContext.Languages.FirstOrDefaultAsync(o => o.IsDefault == true);
            if (language != null) {
                return language.ShortName.Split('-')[0];
            }
            // Used when no language is flagged as default.
            return "en";
        }

        private async Task<string> GetTranslationFilePath()
        {
            // CodeBase is a URI, so it is turned into a local file path before its directory is
            // taken.
            string path = new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath;
            DirectoryInfo directoryInfo = new DirectoryInfo(Path.GetDirectoryName(path));
            return Path.Combine(Path.Combine(directoryInfo.FullName, "Resources"), "restApi_language.xml");
        }

        private async Task ParseLanguageXML(string xmlPath)
        {
            // A missing file leaves the dictionary unchanged, so the caller falls back to
            // formatting.
            if (File.Exists(xmlPath)) {
                var doc = XElement.Load(xmlPath);
                // Only direct children of the root named "word" are read.
                var words = doc.Elements().Where(a => a.Name == "word");
                foreach (var word in words) {
                    // The key is whichever attribute comes first, whatever its name. Elements with
                    // no attribute or with an empty value are skipped.
                    if (word.FirstAttribute != null && !string.IsNullOrEmpty(word.FirstAttribute.Value)) {
                        if (!_wordDictionary.ContainsKey(word.FirstAttribute.Value)) {
                            var languages = word.Elements().Select(a => new FlowsterLanguage() { Type = a.Name.LocalName, Word = a.Value }).ToList();
                            // A word with no child elements is not stored.
                            if (languages != null && languages.Count > 0) {
                                _wordDictionary.Add(word.FirstAttribute.Value, languages);
                            }
                        }
                    }
                }
            }
        }

        private async Task<string> UppercaseFirst(string s)
        {
            if (string.IsNullOrEmpty(s)) {
                return string.Empty;
            }
            // Only the first character changes, e.g. "aBC" gives "ABC".
            return char.ToUpper(s[0]) + s.Substring(1);
        }
    }
}
