/*
 * Resolves user-interface text for the administrator: callers index LMC.Word with an
 * underscore-separated key or LMC.Phrase with an English phrase, and each lookup first refreshes
 * the shared LanguageType and then searches a static cache of per-language entries. The static
 * constructor fills that cache once from two language XML files and from a table of fixed
 * messages, and records which language codes those files contain. Keys that are not found are
 * usually turned into display text on the spot. That text is appended to the administrator XML
 * file with English and German values and added to the cache, so later lookups in the same process
 * are served from memory. Every member is static, so the cache, the language list and the current
 * language are shared by all callers in the process.
 */
using RALVIDOR.Flowster.Administrator.GoogleTranslator;
using RALVIDOR.Flowster.ActivityLibrary.Classes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using System.Windows.Controls;

namespace RALVIDOR.Flowster.Administrator.Classes
{
    /// <summary>
    /// The static constructor runs before the first use of any member and must finish without
    /// throwing. An exception there leaves the type unusable for the rest of the process.
    /// </summary>
    public static class LMC
    {
        /// <summary>
        /// Holds the code that lookups compare against the element names of the cached entries, for
        /// example "en" or "de". The comparison uses == on strings, so it is exact and
        /// case-sensitive.
        /// </summary>
        private static string _languageType;

        /// <summary>
        /// Set by the static constructor and again on every selector lookup. A value assigned here
        /// from outside lasts only until the next read through Phrase or Word.
        /// </summary>
        public static string LanguageType
        {
            get { return _languageType; }
            set { _languageType = value; }
        }
        /// <summary>
        /// Returns a new, stateless selector on each access, and all the work happens in its
        /// indexer. LMC.Phrase["Some text"] therefore resolves a full English phrase.
        /// </summary>
        public static LanguagePhraseSelector Phrase
        {
            get { return new LanguagePhraseSelector(); }
        }
        /// <summary>
        /// Follows the same pattern as Phrase, but the indexer takes a key name and an optional
        /// TranslateTypes. That value controls how an unknown key is turned into text and defaults
        /// to UpperFirstLetters.
        /// </summary>
        public static LanguageSelector Word
        {
            get { return new LanguageSelector(); }
        }

        #region LMC Structure Functions

        /// <summary>
        /// Path of the file that WriteXMLNode appends to. It starts empty, which File.Exists
        /// reports as missing, until the static constructor sets it to the second entry of its path
        /// list.
        /// </summary>
        private  static string _administratorXMLPath= "";
        /// <summary>
        /// Appends a word element named by wordName, holding an en child with the given text and
        /// usually a de child, then saves the file. It does nothing when the file does not exist,
        /// and it swallows every exception so that a lookup is never interrupted by file problems.
        /// Each call loads and rewrites the complete file.
        /// </summary>
        private static void WriteXMLNode(string wordName, string wordValue)
        {
            try
            {
                // The empty initial path and a missing install folder both end here, so no file is
                // created by this method.
                if (File.Exists(_administratorXMLPath))
                {
                    // The file is loaded fresh on each call, so words appended by earlier calls
                    // are kept when it is saved again.
                    var xDoc = XElement.Load(_administratorXMLPath);
                    var nodeToAdd = new XElement("word",
                        new XAttribute("name", wordName));
                    nodeToAdd.Add(
                        new XElement("en",
                        wordValue));

                    // This inner catch covers only the translation step. If translating throws,
                    // the node is still saved, holding just its en child.
                    try
                    {
                        // With auto-translate on, the German child is added only when the
                        // translator reports no error. With it off, the English text is copied
                        // into de unchanged, so "Save" gives en "Save" and de "Save".
                        if (GlobalData.Instance.autoTranslate)
                        {
                            var translator = new Translator();
                            string d = translator.Translate(wordValue, "English", "German");
                            if (translator.Error == null)
                            {
                                nodeToAdd.Add(
                                    new XElement("de",
                                    d));

                            }
                        }
                        else
                        {
                            // This copy keeps every new word readable in both languages the file
                            // is written with, even without translation.
                            nodeToAdd.Add(
                                    new XElement("de",
                                    wordValue));
                        }
                    }
                    catch { }

                    if (xDoc != null)
                    {
                        // The new word becomes the last child of the root element, the same level
                        // that ParseLanguageXML reads, so it is picked up when the file is parsed
                        // at the next start.
                        xDoc.Add(nodeToAdd);
                        // Saving writes the loaded content plus the new word back over the whole
                        // file.
                        xDoc.Save(_administratorXMLPath);
                    }
                }
            }
            catch
            { }
        }
        #endregion 

        /// <summary>
        /// Returns s with its first character upper-cased by the current culture and the rest
        /// unchanged, so "admin" gives "Admin" and "eMail" gives "EMail". Null and empty input both
        /// give an empty string, so the word-splitting in SelectWord never receives null from here.
        /// </summary>
        public static string UppercaseFirst(string s)
        {
            // Check for empty string.
            if (string.IsNullOrEmpty(s))
            {
                return string.Empty;
            }
            // Return char and concat substring.
            return char.ToUpper(s[0]) + s.Substring(1);
        }

        
        //hash
        public static string CalculateMD5Hash(string input)
        {
            // step 1, calculate MD5 hash from input
            MD5 md5 = MD5.Create();
            // The text is encoded as ASCII, where each non-ASCII character becomes '?', so phrases
            // that differ only in such characters produce the same hash. A null input throws here.
            byte[] inputBytes = Encoding.ASCII.GetBytes(input);
            // MD5 always yields 16 bytes, which the loop below turns into 32 hex characters.
            byte[] hash = md5.ComputeHash(inputBytes);

            // step 2, convert byte array to hex string
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                // "X2" gives two upper-case hex digits per byte with a leading zero: byte 10
                // becomes "0A" and byte 255 becomes "FF". The result therefore has a fixed length
                // and a stable case, which makes it usable as a key.
                sb.Append(hash[i].ToString("X2"));

            }
            return sb.ToString();
        }

        /// <summary>
        /// Lists the language codes found as element names in the loaded XML files, in first-seen
        /// order. The getter returns the shared list instance itself, not a copy.
        /// </summary>
        public static List<string> LanguageTypesAvailable
        {
            get { return _languageTypesAvailable; }
        }
        /// <summary>
        /// Filled only by ParseLanguageXML. If no file was loaded it stays empty, and every cache
        /// entry list built from it for new keys is then empty too.
        /// </summary>
        private static List<string> _languageTypesAvailable = new List<string>();
        /// <summary>
        /// Maps codes to fixed English messages and is filled once by FillMSGS. Only SelectWord
        /// consults it, and its texts are never written to XML or translated.
        /// </summary>
        private static Dictionary<string, string> _msgsDictionary = new Dictionary<string, string>();
        /// <summary>
        /// Maps each key to one entry per language. Keys come from three sources: word names from
        /// the XML files, underscore-separated names from SelectWord, and "MSGADMIN" plus a hash
        /// for phrases. Entries are only ever added, never updated, so the first list stored for a
        /// key stays for the life of the process.
        /// </summary>
        private  static Dictionary<string, List<FlowsterLanguage>> _wordDictionary = new Dictionary<string, List<FlowsterLanguage>>();
        /// <summary>
        /// Controls how SelectWord turns an unknown underscore-separated name into text; the worked
        /// cases are in its loop.
        /// </summary>
        public enum TranslateTypes { UpperFirstLetters, UpperAllLetters, OnlyFirst }

        #region
        /// <summary>
        /// Resolves a whole English phrase by keying it as "MSGADMIN" plus its MD5 hex, a
        /// 40-character name, so arbitrary text with spaces and punctuation can serve as an XML
        /// attribute and a dictionary key. A cached key with an entry for the current language
        /// returns that entry. An unknown key is written to the XML file and cached.
        /// </summary>
        private static string SelectPhrase(string phrase)
        {
            string name = "MSGADMIN" + CalculateMD5Hash(phrase);
            if (_wordDictionary.ContainsKey(name))
            {
                // FirstOrDefault takes the first entry whose language equals the current one. If
                // one word holds the same language element twice, the earlier element wins.
                var result = _wordDictionary[name].FirstOrDefault(a => a.Type == _languageType);
                // A cached phrase with no entry for the current language skips this return and
                // falls through to return the original English text.
                if (result != null) { return result.Word; }
            }
            else
            {
                // The phrase is recorded in the administrator file before it is cached. If that
                // file is missing the write is skipped, but the phrase is still cached for this
                // process.
                WriteXMLNode(name, phrase);
                // Only when German is active and auto-translate is on can the returned and cached
                // text become the translator's output. Otherwise the English phrase itself is
                // returned and stored.
                if (LanguageType == "de" && GlobalData.Instance.autoTranslate)
                {
                    var translator = new Translator();
                    if (translator.Error == null)
                    {
                        phrase = translator.Translate(phrase, "English", "German");
                    }
                }
                // Every known language gets the same text, so a later lookup in any language hits
                // the cache instead of writing the phrase again. With auto-translate on and German
                // active, the en and de entries both hold the German text.
                var list = new List<FlowsterLanguage>();
                for (int i = 0; i < LanguageTypesAvailable.Count(); i++)
                {
                    list.Add(new FlowsterLanguage { Type =  LanguageTypesAvailable[i] , Word= phrase});
                }
                // When no language codes are known the list is empty and nothing is cached. Each
                // later call for that phrase then hashes it and writes it to the file again.
                if (!_wordDictionary.ContainsKey(name) && list.Count>0)
                {
                    _wordDictionary.Add(name, list);
                }
               
            }
            return phrase;
        }
        /// <summary>
        /// Resolves a key name, looking in this order: a cached entry for the current language,
        /// then a small set of fixed names, then the fixed message table, and only then text
        /// derived from the name itself. A cached name that lacks an entry for the current language
        /// continues down this chain rather than returning.
        /// </summary>
        private static string SelectWord(string name, TranslateTypes typeLanguage)
        {
            if (_wordDictionary.ContainsKey(name))
            {
                var result = _wordDictionary[name].FirstOrDefault(a => a.Type == _languageType);
                if (result != null) { return result.Word; }
            }

            // These names are answered with fixed English text before the message table is
            // checked. They are neither cached nor written to the XML file, so every call repeats
            // these comparisons.
            if (name == "settings_error_msg65893")
            {
                return "Please restart Flowster Studio in order to apply your internationalization settings.";
            }
            if (name == "active_directory_u8943")
            {
                return "Active Directory Autocomplete (sAMAccount)";
            }
            if (name == "active_directory_84920")
            {
                return "Active Directory Validation (sAMAccount)";
            }
            if (name == "upload_edit_msg8573")
            {
                return "With this wizard you can upload/edit Workflows that have been designed with FLOWSTER STUDIO Designer into the FLOWSTER STUDIO Administrator for further maintenance and provisioning.";
            }
            if (name == "text_block_msg_1938")
            {
                return "Cannot upload an approval Workflow if no approval roles have been created.";
            }
            if (name == "web_service_msg4389")
            {
                return "Users in subgroups of selected groups are also granted permissions to the webservice.";
            }
            if (name == "web_service_msg0934")
            {
                return "Note: webservice will have to be re-enabled for security changes to apply.";
            }
            if (name == "edit_rights_msgU8972")
            {
                return "These are the Execution Groups for your user. Please choose the ones you would like to assign.";
            }
            if (name == "edit_rights_gv_8956")
            {
                return "Here you can edit user and group rights for a GlobalVariable";
            }
            if (name == "edit_rights_wf_msgU1256")
            {
                return "Here you can edit user and group rights for a Workflow";
            }
            // Message codes such as "MG3" return their fixed text. Like the names above, these
            // results are not cached or written to the file.
            if (_msgsDictionary.ContainsKey(name))
            {
                return _msgsDictionary[name];
            }

            // Split name by underscores into words
            var words = name.Split('_');

            // The split happens on every underscore, so doubled or leading underscores produce
            // empty words that survive as extra spaces: "a__b" becomes "A  B".
            var letter = new List<string>();

            // Becomes true once the first word has been handled, so that OnlyFirst capitalises the
            // first word only.
            bool aux = false;
            foreach (var word in words)
            {
                // For "save_all_changes", UpperFirstLetters gives "Save All Changes",
                // UpperAllLetters gives "SAVE ALL CHANGES" and OnlyFirst gives "Save all changes".
                // Any other enum value keeps the words as written. Upper-casing follows the
                // current culture.
                if (typeLanguage == TranslateTypes.UpperFirstLetters)
                {
                    letter.Add(UppercaseFirst(word));
                }
                else if (typeLanguage == TranslateTypes.UpperAllLetters)
                {
                    letter.Add(word.ToUpper());
                }
                else if (typeLanguage == TranslateTypes.OnlyFirst)
                {
                    if (!aux)
                    {
                        aux = true;
                        letter.Add(UppercaseFirst(word));
                    }
                    else
                    {
                        letter.Add(word);
                    }
                }
                else
                {
                    letter.Add(word);
                }
            }

            // Words are rejoined with single spaces. A name without underscores is a single word,
            // so "name" becomes "Name" under the default option.
            var result2 = string.Join(" ", letter.ToArray());
            // This line is reached both for unknown names and for cached names with no entry in
            // the current language. In both cases the derived English text is written to the
            // administrator file.
            WriteXMLNode(name, result2);

            // The derived text is stored under every known language, so later lookups for this
            // name return it whichever language is active.
            var list = new List<FlowsterLanguage>();
            for (int i = 0; i < LanguageTypesAvailable.Count(); i++)
            {
                list.Add(new FlowsterLanguage { Type =  LanguageTypesAvailable[i] , Word= result2});
            }
            // A name already in the cache keeps its original list, and the freshly derived text is
            // only returned, not stored. With no known languages an empty list is stored, so later
            // lookups find the key but no entry and derive the text again.
            if (!_wordDictionary.ContainsKey(name))
            {
                _wordDictionary.Add(name, list);
            }
            return result2;
        }
        #endregion
        /// <summary>
        /// Loads the fixed message table. Dictionary.Add throws on a repeated key, and because this
        /// runs inside the static constructor such an exception would make the whole class
        /// unusable, so each code must appear only once. Several texts repeat under different
        /// codes.
        /// </summary>
        private static void FillMSGS()
        {
            // Some texts begin with a space or a period or end mid-sentence, so shown alone they
            // read as fragments of a longer message.
            _msgsDictionary.Add("MG1", ". Please renew your subscription in order to use FLOWSTER STUDIO after the license will expire.");
            _msgsDictionary.Add("MG2", "No permission found. Category is not visible for non super admins until permissions are added and configured.");
            _msgsDictionary.Add("MG3", "Connection String is mandatory");
            _msgsDictionary.Add("MG4", "Please set a valid connection");
            _msgsDictionary.Add("MG5", "Please set a valid wmi query");
            _msgsDictionary.Add("MG6", "Value should not be empty.");
            _msgsDictionary.Add("MG7", "Please select a group or an user");
            _msgsDictionary.Add("MG8", ". Please refine your search");
            _msgsDictionary.Add("MG9", "Results limited for 100 in the following entries: ");
            _msgsDictionary.Add("MG10", "Domain name cannot be empty.");
            _msgsDictionary.Add("MG11", "LDAP cannot be empty. Please fill in a valid value.");
            _msgsDictionary.Add("MG12", "Domain name already exists.");
            _msgsDictionary.Add("MG13", "Username cannot be empty. Please fill in a valid value.");
            _msgsDictionary.Add("MG14", "Password cannot be empty. Please fill in a valid value.");
            _msgsDictionary.Add("MG15", "Group name cannot be empty! Please enter a name for the Execution Group.");
            _msgsDictionary.Add("MG16", "Group name already exists! Please enter another name for the Execution Group.");
            _msgsDictionary.Add("MG17", "Folder name cannot be empty! Please enter a name for the folder.");
            _msgsDictionary.Add("MG18", "Folder name already exists! Please enter another name for the folder.");
            _msgsDictionary.Add("MG19", "Script name cannot be empty! Please enter a name for the script.");
            _msgsDictionary.Add("MG20", "Script name already exists! Please enter another name for the script.");
            _msgsDictionary.Add("MG21", "Folder name cannot be empty! Please enter a name for the folder.");
            _msgsDictionary.Add("MG22", "Folder name already exists! Please enter another name for the folder.");
            _msgsDictionary.Add("MG23", "Global variable name cannot be empty! Please enter a name for the variable.");
            _msgsDictionary.Add("MG24", "Global variable name already exists! Please enter another name for the variable.");
            _msgsDictionary.Add("MG25", "Display name already exists. Please choose a different display name for this parameter.");
            _msgsDictionary.Add("MG26", "Display name already exists. Please choose a different display name for this parameter.");
            _msgsDictionary.Add("MG27", "Agent name already exists. Please choose another name for the Agent.");
            _msgsDictionary.Add("MG28", "Please enter the agent name.");
            _msgsDictionary.Add("MG29", "Setting name already exists. Please choose another name for the setting.");
            _msgsDictionary.Add("MG30", "Please fill in the setting value.");
            _msgsDictionary.Add("MG31", "Please fill in the setting name.");
            _msgsDictionary.Add("MG32", "Please select a category");
            _msgsDictionary.Add("MG33", "Please provide a valid name");
            _msgsDictionary.Add("MG34", "Please enter at least 5 characters for description");
            _msgsDictionary.Add("MG35", "Name already exists");
            _msgsDictionary.Add("MG36", "Error adding new category. Please check the category list");
            _msgsDictionary.Add("MG37", "Please select an image file of maximum 200 KB");
            _msgsDictionary.Add("MG38", "Please select a valid image file");
            _msgsDictionary.Add("MG39", "Picture height and width should be less than 256 px.");
            _msgsDictionary.Add("MG40", "Client App name already exists. Please choose another name for the Client App.");
            _msgsDictionary.Add("MG41", "Setting name already exists. Please choose another name for the setting.");
            _msgsDictionary.Add("MG42", "Please fill in the setting value.");
            _msgsDictionary.Add("MG43", "Please fill in the setting name.");
            _msgsDictionary.Add("MG44", "Please enter a value for host");
            _msgsDictionary.Add("MG45", "Please enter a value for Database name");
            _msgsDictionary.Add("MG46", "Please enter a value for username");
            _msgsDictionary.Add("MG47", "Please enter a value for password");
            _msgsDictionary.Add("MG48", "The password and confirm password values do not match");
            _msgsDictionary.Add("MG49", "Please enter a valid IP for the Endpoint.");
            _msgsDictionary.Add("MG50", "Endpoint already exists! Please enter another Endpoint.");
            _msgsDictionary.Add("MG51", "Group name cannot be empty! Please enter a name for the Execution Group.");
            _msgsDictionary.Add("MG52", "Group name already exists! Please enter another name for the Execution Group.");
            _msgsDictionary.Add("MG53", "The chosen DisplayName is already in use by another parameter. Please use an unique DisplayName for each parameter.");
            _msgsDictionary.Add("MG54", "Your default value field is empty. You should provide a valid default value.");
            _msgsDictionary.Add("MG55", "Command Field is mandatory.");
            _msgsDictionary.Add("MG56", "Connection Field is mandatory.");
            _msgsDictionary.Add("MG57", "Your script field is empty. You should provide a valid Powershell script.");
            _msgsDictionary.Add("MG58", "WMI Query Field is mandatory.");
            _msgsDictionary.Add("MG59", "SSH Query Field is mandatory.");
            _msgsDictionary.Add("MG60", "No Custom values found. Please fill in some data.");
            _msgsDictionary.Add("MG61", "Command Field is mandatory.");
            _msgsDictionary.Add("MG62", "Connection Field is mandatory.");
            _msgsDictionary.Add("MG63", "Your script field is empty. You should provide a valid Powershell script.");
            _msgsDictionary.Add("MG64", "WMI Query Field is mandatory.");
            _msgsDictionary.Add("MG65", "SSH Query Field is mandatory.");
            _msgsDictionary.Add("MG66", "Error parsing the Date value. Your date was not saved.");
            _msgsDictionary.Add("MG67", "The Confirm Password value does not match the Password value. Please check the password");
            _msgsDictionary.Add("MG68", "The password value is empty. Please check the password");
            _msgsDictionary.Add("MG69", "Connection OK");
            _msgsDictionary.Add("MG70", "Connection Failed");
            _msgsDictionary.Add("MG71", "Connection Failed");
            _msgsDictionary.Add("MG72", "AD attribute name was not found in the current schema. Please check the value in order to preview the result.");
            _msgsDictionary.Add("MG73", "Unable to browse the selected domain. Please check the Domain settings.");
            _msgsDictionary.Add("MG74", "Please enter a valid server");
            _msgsDictionary.Add("MG75", "Port range excedeed.");
            _msgsDictionary.Add("MG76", "Value cannot start with 0.");
            _msgsDictionary.Add("MG77", "Please enter a valid port value.");
            _msgsDictionary.Add("MG78", "Please enter a valid server");
            _msgsDictionary.Add("MG79", "Note: User credentials cannot be used for local connections.");
            _msgsDictionary.Add("MG80", "SSH connection established");
            _msgsDictionary.Add("MG81", "SSH connection error");
            _msgsDictionary.Add("MG82", "SSH cannot be executed. Please check your syntax");
            _msgsDictionary.Add("MG83", "The script cannot be executed");
            _msgsDictionary.Add("MG84", "Please be careful that the searched AD objects contain the selected properties. Otherwise will not be loaded.");
            _msgsDictionary.Add("MG85", " is not a direct member of Portal's security groups. Please check  if the user is member of an attached AD group or add it to the security groups in order to acces the portal.");
            _msgsDictionary.Add("MG86", " are not a direct member of Portal's security groups. Please check  if the users are members of an attached AD group or add them to the security groups in order to acces the portal.");
            _msgsDictionary.Add("MG87", "Please select at least one role for an approval Workflow.");
            _msgsDictionary.Add("MG88", "Endpoint cannot be empty.");
            _msgsDictionary.Add("MG89", "Please enter a valid IP for the Endpoint.");
            _msgsDictionary.Add("MG90", "Group cannot be empty.");
            _msgsDictionary.Add("MG91", "Type cannot be empty.");
            _msgsDictionary.Add("MG92", "Enpoint already exists! Please enter another Endpoint.");
            _msgsDictionary.Add("MG93", "Name is already in use. Please choose a different one.");
            _msgsDictionary.Add("MG94", "You cannot change the group type as the parent group is not an Admin group!");
            _msgsDictionary.Add("MG95", "Please enter a group name.");
            _msgsDictionary.Add("MG96", "Profile loaded.");
            _msgsDictionary.Add("MG97", "Please select a profile to load.");
            _msgsDictionary.Add("MG98", "Profile imported successfully.");
            _msgsDictionary.Add("MG99", "Profile exported successfully.");
            _msgsDictionary.Add("MG100", "Error exporting profile.");
            _msgsDictionary.Add("MG101", "No profile selected.");
            _msgsDictionary.Add("MG102", "Are you sure you want to delete the selected profile?");
            _msgsDictionary.Add("MG103", "No profile selected.");
            _msgsDictionary.Add("MG104", "Please select an image file of maximum 200 KB");
            _msgsDictionary.Add("MG105", "Please select a valid image file");
            _msgsDictionary.Add("MG106", "Picture height and width should be less than 256 px.");
            _msgsDictionary.Add("MG107", "Wrong password for: ");
            _msgsDictionary.Add("MG108", "Please enter a password");
            _msgsDictionary.Add("MG109", "Please enter the permission name.");
            _msgsDictionary.Add("MG110", "Profile loaded.");
            _msgsDictionary.Add("MG111", "Please enter the user password");
            _msgsDictionary.Add("MG112", "Role name cannot be empty!");
            _msgsDictionary.Add("MG113", "Duplicate role name! Please choose another name.");
            _msgsDictionary.Add("MG114", "Please select at least one assignment!");
            _msgsDictionary.Add("MG115", "Duplicate role name! Please choose another name.");
            _msgsDictionary.Add("MG116", "Please select at least one assignment!");
            _msgsDictionary.Add("MG117", "Please fill in the profile name first!");
            _msgsDictionary.Add("MG118", "Please select a profile to update");
            _msgsDictionary.Add("MG119", "No profile selected.");
            // int.MaxValue is concatenated once when the table is filled, so the stored text
            // contains the number 2147483647 rather than a placeholder.
            _msgsDictionary.Add("MG120", "Please choose an integer number between 1 and " + int.MaxValue + " for the executions number!");
            _msgsDictionary.Add("MG121", "Export completed to file: ");
            _msgsDictionary.Add("MG122", "Visual tracking is not available because workflow tracking is too long.");
            _msgsDictionary.Add("MG123", "Version name is empty!");
            _msgsDictionary.Add("MG124", "No version has been selected. Please select a version before changing it.");
            _msgsDictionary.Add("MG125", "Example copied to clipboard.");
            _msgsDictionary.Add("MG126", "An error while deleting webservice: ");
            _msgsDictionary.Add("MG127", "Please select a role first");
            _msgsDictionary.Add("MG128", "Are you sure you want to delete this role?");
            _msgsDictionary.Add("MG129", "Role is used in approval process. Remove the role mapping first!");
            _msgsDictionary.Add("MG130", "Please select a role first");
            _msgsDictionary.Add("MG131", "Are you sure you want to delete this Client App?");
            _msgsDictionary.Add("MG132", "No Client App selected");
            _msgsDictionary.Add("MG133", "Are you sure you want to delete this setting?");
            _msgsDictionary.Add("MG134", "No setting selected");
            _msgsDictionary.Add("MG135", "Please enter a valid Client App name.");
            _msgsDictionary.Add("MG136", "Client App name already exists. Please choose another name for the Client App.");
            _msgsDictionary.Add("MG137", "Changes saved successfully.");
            _msgsDictionary.Add("MG138", "Problem saving new changes.");
            _msgsDictionary.Add("MG139", "Please enter a valid setting name.");
            _msgsDictionary.Add("MG140", "Setting name already exists. Please choose another name for the setting.");
            _msgsDictionary.Add("MG141", "Please enter a valid setting value.");
            _msgsDictionary.Add("MG142", "Changes saved successfuly.");
            _msgsDictionary.Add("MG143", "Problem saving new settings.");
            _msgsDictionary.Add("MG144", "Configuration saved successfuly");
            _msgsDictionary.Add("MG145", "Unable to save the selected configuration");
            _msgsDictionary.Add("MG146", "Picture height and width should be less than 256 px.");
            _msgsDictionary.Add("MG147", "Picture size should be less than 200 KB.");
            _msgsDictionary.Add("MG148", "This domain cannot be deletet as you must have at least one.");
            _msgsDictionary.Add("MG149", "This domain still has linked user/groups on the Security Groups page and it cannot be deleted.");
            _msgsDictionary.Add("MG150", "Are you sure you want to delete the selected domain?");
            _msgsDictionary.Add("MG151", "Domain name cannot be empty.");
            _msgsDictionary.Add("MG152", "Username name cannot be empty.");
            _msgsDictionary.Add("MG153", "Password name cannot be empty.");
            _msgsDictionary.Add("MG154", "Domain name already exists. Please check Domain Name.");
            _msgsDictionary.Add("MG155", "Domain edited successfully.");
            _msgsDictionary.Add("MG156", "LDAP cannot be empty Please fill in a valid value.");
            _msgsDictionary.Add("MG157", "Maximum number of execution agents for your current license is reached. You cannot add another agent to database at this moment.");
            _msgsDictionary.Add("MG158", "Please select an Execution Group");
            _msgsDictionary.Add("MG159", "The selected Execution Group is assigned to the Workflows below and would not be deleted:\n");
            _msgsDictionary.Add("MG160", "Are you sure you want to remove the selected Execution Group?  \nThis will also remove the Execution Agents configured within.  \nINFO: Removing an Execution Agent from the database will not uninstall it.");
            _msgsDictionary.Add("MG161", "Please select an Execution Group");
            _msgsDictionary.Add("MG162", "Please select an Execution Agent");
            _msgsDictionary.Add("MG163", "Are you sure you want to delete this folder?");
            _msgsDictionary.Add("MG164", "Folder deleted.");
            _msgsDictionary.Add("MG165", "Are you sure you want to delete this global variable?");
            _msgsDictionary.Add("MG166", "Global variable deleted.");
            _msgsDictionary.Add("MG167", "Please select a folder first.");
            _msgsDictionary.Add("MG168", "Folder name cannot be empty! Please enter a nanme for the folder.");
            _msgsDictionary.Add("MG169", "Folder name already exists! Please enter another name for the folder.");
            _msgsDictionary.Add("MG170", "Folder edited successfuly.");
            _msgsDictionary.Add("MG171", "Global variable name cannot be empty! Please enter a name for the variable.");
            _msgsDictionary.Add("MG172", "Global variable name already exists! Please enter another nanme for the variable.");
            _msgsDictionary.Add("MG173", "Variable edited successfuly.");
            _msgsDictionary.Add("MG174", "Please select a folder first.");
            _msgsDictionary.Add("MG175", "Global Variables exported successfully.");
            _msgsDictionary.Add("MG176", "Error exporting Global Variables.");
            _msgsDictionary.Add("MG177", "Global Variables imported successfully.");
            _msgsDictionary.Add("MG178", "Error importing Global Variables.");
            _msgsDictionary.Add("MG179", "No group is checked.");
            _msgsDictionary.Add("MG180", "Are you sure you want to delete the checked group(s)? Workflows and webservices that use the groups will be affected");
            _msgsDictionary.Add("MG181", " cannot be deleted because is global administrator.");
            _msgsDictionary.Add("MG182", " cannot be deleted because it is used in a Permission.");
            _msgsDictionary.Add("MG183", " cannot be deleted as it is a part of a running approval process.");
            _msgsDictionary.Add("MG184", "Webservices rights have changed. For the changes to be applied, manually re-enable the webservices.");
            // Some entries contain composite-format placeholders such as {0} and {1}. SelectWord
            // returns them with the placeholders intact and does no formatting itself.
            _msgsDictionary.Add("MG185", "Are you sure to remove user: {0} from {1} group ? ");
            _msgsDictionary.Add("MG186", " cannot be deleted because is last super admin.");
            _msgsDictionary.Add("MG187", "The child removed is used in an active webservice. Please check your active webservices and republish them in order to update the changes.");
            _msgsDictionary.Add("MG188", " cannot be deleted because is super admin.");
            _msgsDictionary.Add("MG189", "Adding an Admin group to a User group is not allowed.");
            _msgsDictionary.Add("MG190", "Adding an User group to a Admin group is not allowed.");
            _msgsDictionary.Add("MG191", "Are you sure you want to move {0} to the {1} group?");
            _msgsDictionary.Add("MG192", "Unable to browse the selected domain. Please check the Domain settings.");
            _msgsDictionary.Add("MG193", "Permission name cannot be empty");
            _msgsDictionary.Add("MG194", "Changes made successfully");
            _msgsDictionary.Add("MG195", "Are you sure you want to delete permission: ");
            _msgsDictionary.Add("MG196", "Permission deleted successfully"); // permission
            _msgsDictionary.Add("MG197", "Are you sure you want to stop the selected Workflows?");
            _msgsDictionary.Add("MG198", "Please refresh the page after a while to check if the Workflows have stopped if the result is not immediate!");
            _msgsDictionary.Add("MG199", "Are you sure you want to stop the selected scheduled Workflows?");
            _msgsDictionary.Add("MG200", "Are you sure you want to stop all scheduled Workflows?");
            _msgsDictionary.Add("MG201", "Please select scheduled Workflow");
            _msgsDictionary.Add("MG202", "One or more scripts are being used by a Workflow. Are you sure you want to delete this folder?");
            _msgsDictionary.Add("MG203", "Folder deleted.");
            _msgsDictionary.Add("MG204", "Are you sure you want to delete this folder?");
            _msgsDictionary.Add("MG205", "The script is being used by a Workflow. Are you sure you want to delete it?");
            _msgsDictionary.Add("MG206", "Script deleted.");
            _msgsDictionary.Add("MG207", "Are you sure you want to delete this script?");
            _msgsDictionary.Add("MG208", "Please select a folder first.");
            _msgsDictionary.Add("MG209", "Folder name cannot be empty! Please enter a nanme for the folder.");
            _msgsDictionary.Add("MG210", "Folder name already exists! Please enter another name for the folder.");
            _msgsDictionary.Add("MG211", "Folder edited successfuly.");
            _msgsDictionary.Add("MG212", "Script name cannot be empty! Please enter a name for the script.");
            _msgsDictionary.Add("MG213", "Script name already exists! Please enter another nanme for the script.");
            _msgsDictionary.Add("MG214", "Script edited successfuly.");
            _msgsDictionary.Add("MG215", "Error reading script file");
            _msgsDictionary.Add("MG216", "Please enter a valid LDAP connection string.");
            _msgsDictionary.Add("MG217", "Please enter a valid email system, or select default email system from the list");
            _msgsDictionary.Add("MG218", "Please enter a valid port value in the Email Port box");
            _msgsDictionary.Add("MG219", "Please enter a valid port value in the Imap4 Port box");
            _msgsDictionary.Add("MG220", "Please enter a valid email address for Admin Notification");
            _msgsDictionary.Add("MG221", "Please enter a valid email address for Email Account");
            _msgsDictionary.Add("MG222", "Settings saved");
            _msgsDictionary.Add("MG223", "Error saving settings");
            _msgsDictionary.Add("MG224", "Empty value for LDAP string is not allowed");
            _msgsDictionary.Add("MG225", "No license file found!");
            _msgsDictionary.Add("MG226", "Empty license file!");
            _msgsDictionary.Add("MG227", "No license applied."); // License
            _msgsDictionary.Add("MG228", "Are you sure you wish to remove the current FLOWSTER STUDIO license?");
            _msgsDictionary.Add("MG229", "The license was removed. Please apply a new one.");
            _msgsDictionary.Add("MG230", "Network share setting saved");
            _msgsDictionary.Add("MG231", "Error saving setting");
            _msgsDictionary.Add("MG232", "Invalid path");
            _msgsDictionary.Add("MG233", "Please enter a numeric value between 1 and 65535 in the HTTPS Port textbox.");
            _msgsDictionary.Add("MG234", "Chosen port is not available. Please choose a different one");
            _msgsDictionary.Add("MG235", "Please enter a numeric value between 1 and 65535 in the HTTPS Port textbox.");
            _msgsDictionary.Add("MG236", "Please choose a certificate first.");
            _msgsDictionary.Add("MG237", "The port must have a value between 1 and 65535. Please check client({0}) settings.");
            _msgsDictionary.Add("MG238", "Client({0}) port is already in use. Please set a different one");
            _msgsDictionary.Add("MG239", "The port must have a value between 1 and 65535. Please check client({0}) settings.");
            _msgsDictionary.Add("MG240", "Please choose a certificate first.");
            _msgsDictionary.Add("MG241", "An error has occured on the remote connection. Please check logs.");
            _msgsDictionary.Add("MG242", "SSL successfully enabled");
            _msgsDictionary.Add("MG243", "There was an error enabling ssl. Please choose a self-signed certificate.");
            _msgsDictionary.Add("MG244", "SSL disabled");
            _msgsDictionary.Add("MG245", "SSL successfully disabled");
            _msgsDictionary.Add("MG246", "There was an error disabling ssl");
            _msgsDictionary.Add("MG247", "Certificate was created and selected!");
            _msgsDictionary.Add("MG248", "Certificate could not be added to the store!");
            _msgsDictionary.Add("MG249", "A previously created certificate was found and selected!");
            _msgsDictionary.Add("MG250", "Please select a valid date time.");
            _msgsDictionary.Add("MG251", "Please select a date earlier than today.");
            _msgsDictionary.Add("MG252", "Are you sure you want to clear Logs older than ");
            _msgsDictionary.Add("MG253", "Logs cleared.");
            _msgsDictionary.Add("MG254", "The default certificate cannot be found");
            _msgsDictionary.Add("MG255", "Setting applied!");
            _msgsDictionary.Add("MG256", "Timestamp already added!");
            _msgsDictionary.Add("MG257", "Please disable the webservice first.");
            _msgsDictionary.Add("MG258", "Please select a Workflow first.");
            _msgsDictionary.Add("MG259", "Invalid URI.");
            _msgsDictionary.Add("MG260", "Please disable the webservice first.");
            _msgsDictionary.Add("MG261", "Create Feature failed. Please check error logs.");
            _msgsDictionary.Add("MG262", "Please enter a valid value for the configured timeout, greater than 0.");
            _msgsDictionary.Add("MG263", "Port address cannot be empty.");
            _msgsDictionary.Add("MG264", "Port range excedeed.");
            _msgsDictionary.Add("MG265", "Value cannot start with 0.");
            _msgsDictionary.Add("MG266", "Please enter a valid port value.");
            _msgsDictionary.Add("MG267", "Port is already in use in an active webservice or is not available.");
            _msgsDictionary.Add("MG268", "You cannot toogle active a checked out timestamp.");
            _msgsDictionary.Add("MG269", "Are you sure to delete the ");
            _msgsDictionary.Add("MG270", " and its children");
            _msgsDictionary.Add("MG271", "?  This cannot be undone.");
            _msgsDictionary.Add("MG272", "Please select a category first!");
            // The escaped quotes and the \r\n are part of the stored text, so this message spans
            // two lines when shown.
            _msgsDictionary.Add("MG273", "Directory \"{0}\" already exists!\r\n Do you want to overwrite it?");
            _msgsDictionary.Add("MG274", "Workflow(s) succesfully exported!");
            _msgsDictionary.Add("MG275", "No Workflow(s) exported!");
            _msgsDictionary.Add("MG276", "Workflow(s) succesfully exported!");
            _msgsDictionary.Add("MG277", "No Workflow(s) exported!");
            _msgsDictionary.Add("MG278", "There is at least one workflow Workflow timestamp checked out. Operation is disabled.");
            _msgsDictionary.Add("MG279", "Operation is disabled.");
            _msgsDictionary.Add("MG280", " or one subcategory has a timestamp that is published as a webservice. Disable webservice first.");
            _msgsDictionary.Add("MG281", " or one subcategory has a timestamp that is used in an active approval process. Finish the approval process first.");
            _msgsDictionary.Add("MG282", "Workflows limit reached (Current limit: {0}). Please purchase a new license to increase the limit.");
            _msgsDictionary.Add("MG283", "{0} of {1} Workflow(s) imported.{2}");
            _msgsDictionary.Add("MG284", "Display name: {0} has a timestamp that is published as a webservice. Disable webservice first.");
            _msgsDictionary.Add("MG285", "Display name: {0} has a timestamp that is used in an active approval process. Finish the approval process first.");
            _msgsDictionary.Add("MG286", "Operation is disabled.");
            _msgsDictionary.Add("MG287", "Version name: {0} has a timestamp that is published as a webservice. Disable webservice first.");
            _msgsDictionary.Add("MG288", "Version name: {0} has a timestamp that is used in an active approval process. Finish the approval process first.");
            _msgsDictionary.Add("MG289", "This workflow timestamp is ");
            _msgsDictionary.Add("MG290", "This will override previous checkouts. Do you want to continue ?");
            _msgsDictionary.Add("MG291", "Please check your temporary folder rights - ");
            _msgsDictionary.Add("MG292", " exists in a published webservice. Disable webservice first.");
            _msgsDictionary.Add("MG293", " is used in an active approval process. Please wait for it to complete.");
            _msgsDictionary.Add("MG294", "There is at least one Workflow timestamp checked out. Operation is disabled.");
            _msgsDictionary.Add("MG295", "Move Workflow '{0}' to category '{1}' ?");
            _msgsDictionary.Add("MG296", "Are you sure you want to delete this virtual parameter?");
            _msgsDictionary.Add("MG297", "Error fetching data to the report. ");
            _msgsDictionary.Add("MG298", "Are you sure you want to delete this agent?");
            _msgsDictionary.Add("MG299", "No agent selected");
            _msgsDictionary.Add("MG300", "Are you sure you want to delete this setting?");
            _msgsDictionary.Add("MG301", "No settings selected");
            _msgsDictionary.Add("MG302", "Please enter a valid agent name.");
            _msgsDictionary.Add("MG303", "Agent name already exists. Please choose another name for the agent.");
            _msgsDictionary.Add("MG304", "Changes saved successfully.");
            _msgsDictionary.Add("MG305", "Problem saving new changes.");
            _msgsDictionary.Add("MG306", "Please enter a valid setting name.");
            _msgsDictionary.Add("MG307", "Setting name already exists. Please choose another name for the setting.");
            _msgsDictionary.Add("MG308", "Please enter a valid setting value.");
            _msgsDictionary.Add("MG309", "Please select a valid image file");
            _msgsDictionary.Add("MG310", "Reset function is not permitted when at least one workflow is pending for approval. Please denny/approve it and try again.");
            _msgsDictionary.Add("MG311", "Please select a timestamp before setting an approval.");
            _msgsDictionary.Add("MG312", "Please enter a valid number of days.");
            _msgsDictionary.Add("MG313", "Warning! Another {0} already opened. This session does not have access to files in use by the other session. Only one {0} running instance allowed.");
            _msgsDictionary.Add("MG314", "Warning opened FLOWSTER STUDIO Designer processes were found. Closing Administrator will close them too. Do you wish to continue?");
            _msgsDictionary.Add("MG315", "If you choose not to select any Datacenter at this time, you will be allowed to select it directly from the Flowster Studio Portal");
            _msgsDictionary.Add("MG316", "The workflow filename you have entered already exists. Please enter other name for the filename.");
            _msgsDictionary.Add("MG317", "The workflow filename you have entered is not valid. Use only alphanumeric(alphabetic and numeric) characters or remove empty spaces. Please choose other filename.");
            _msgsDictionary.Add("MG318", "Invalid Parameter Type");
            _msgsDictionary.Add("MG319", "This parameter type configuration cannot be set to the type: ");
            _msgsDictionary.Add("MG320", "Changing the type of the Execution Group will remove all its Execution Agents. Are you sure that you want to continue?");
            _msgsDictionary.Add("MG321", "You do not have sufficient rights. Please contact your administrator.");
            _msgsDictionary.Add("MG322", "The selected Execution Group is assigned to the Workflows below and would not be edited:\n");
            // This code breaks the MG-plus-number pattern and is a key distinct from MG234.
            _msgsDictionary.Add("MGG234", "Enable Engine Server Selection at startup for current user");
        }

        /// <summary>
        /// Adds each word from one language file to the cache. A missing file is ignored, but
        /// malformed XML throws out of XElement.Load to the caller, which during start-up means a
        /// failed type initialisation.
        /// </summary>
        private static void ParseLanguageXML(string xmlPath)
        {
            if (File.Exists(xmlPath))
            {
                var xDoc = XElement.Load(xmlPath);
                // Only direct children of the root whose name is exactly word, with no namespace,
                // are read. Deeper elements are not visited.
                foreach (var words in xDoc.Elements().Where(a => a.Name == "word"))
                {
                    // A word is keyed by the value of its first attribute, whatever that attribute
                    // is called. Words with no attributes or an empty first value are skipped.
                    if (words.FirstAttribute != null && !string.IsNullOrEmpty(words.FirstAttribute.Value))
                    {
                        // A key already cached is skipped, so across files the first definition
                        // loaded wins, and a repeated name within one file keeps its earlier
                        // occurrence.
                        if (!_wordDictionary.ContainsKey(words.FirstAttribute.Value))
                        {
                            // Each child element becomes one entry: the language is the element's
                            // local name and the text is its full text value. A word with en and
                            // de children therefore gives two entries.
                            var list = words.Elements()
                                .Select(a => new FlowsterLanguage { Type = a.Name.LocalName, Word = a.Value })
                                .ToList();

                            // Words with no child elements give an empty list and are neither
                            // cached nor counted toward the language list.
                            if (list != null && list.Count > 0)
                            {
                                _wordDictionary.Add(words.FirstAttribute.Value, list);
                                foreach (FlowsterLanguage word in list)
                                {
                                    // Each language code seen in any cached word is recorded once.
                                    // This list decides how many entries SelectPhrase and
                                    // SelectWord create for new keys.
                                    if (_languageTypesAvailable.FirstOrDefault(a => a == word.Type) == null)
                                    {
                                        _languageTypesAvailable.Add(word.Type);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs once, before the first use of LMC: it fills the message table, then loads the two
        /// language files, then checks the per-user language file. The first two steps sit outside
        /// any try block. An exception from them, such as malformed XML, fails type initialisation,
        /// and every later use of LMC then throws.
        /// </summary>
        static LMC()
        {
            FillMSGS();
            // Supplies the initial language, which is replaced on the first lookup through Phrase
            // or Word since both indexers read it again.
            LanguageType = ServiceInterface.GetLanguageType();
            var xmlSource = "";
            try
            {
                var guid = Guid.Empty;
                // The install-path folder is used only when the PlatformGuid setting parses as a
                // GUID. Otherwise, or if reading the settings throws, xmlSource stays empty and
                // Path.Combine yields bare file names resolved against the current working
                // directory.
                if (Guid.TryParse(new ConfigManagerValueSetting()["PlatformGuid"], out guid))
                {
                    // The language files are looked for in the Administrator subfolder of the
                    // installation path reported by the service.
                    xmlSource = Path.Combine(ServiceInterface.GetSettingValue(Administrator.AdministrationService.SETTING.INSTALLPATH), "Administrator");
                }
            }
            catch { }
            // Order matters here. designer_language.xml is parsed first, and ParseLanguageXML
            // skips keys already cached, so for duplicate names the designer file's entries win
            // over the administrator file's.
            string[] xmlPaths = new string[] {
                Path.Combine(xmlSource, "designer_language.xml"),
                Path.Combine(xmlSource, "administrator_language.xml"),
            };

            // New words are only ever appended to the administrator file, never to the designer
            // file.
            _administratorXMLPath = xmlPaths[1];
            // Both paths are parsed even if one is missing, because ParseLanguageXML ignores
            // absent files.
            foreach (string xmlPath in xmlPaths)
            {
                ParseLanguageXML(xmlPath);
            }

            // Ensures a per-user language.txt exists under the roaming application data folder.
            // Failures here are swallowed and do not stop the class from loading.
            try
            {
                string basePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                    "FlowsterSolutions");

                // The folder is created only when absent, so an existing folder and its contents
                // are left as they are.
                if (!Directory.Exists(basePath))
                {
                    Directory.CreateDirectory(basePath);
                }

                var fileLanguagePath = Path.Combine(basePath, "language.txt");
                if (!File.Exists(fileLanguagePath))
                {
                    // A new file receives the current LanguageType, or "Auto" when that value is
                    // null or empty.
                    var stream2 = new StreamWriter(fileLanguagePath, false);

                    stream2.Write(((LanguageType != null && LanguageType != "") ? LanguageType : "Auto"));
                    stream2.Close();
                }
                else
                {
                    // An existing but empty file is set to "auto", in lower case unlike the "Auto"
                    // written above. A file with any content is left unchanged.
                    if (string.IsNullOrEmpty(File.ReadAllText(fileLanguagePath)))
                    {
                        var stream2 = new StreamWriter(fileLanguagePath, false);

                        stream2.Write("auto");
                        stream2.Close();
                    }

                }
            }
            catch { }
        }

        /// <summary>
        /// Indexer-only helper behind LMC.Phrase. Each read refreshes the shared LanguageType, then
        /// resolves the argument as a whole English phrase through SelectPhrase.
        /// </summary>
        public  class LanguagePhraseSelector
        {
            public string this[string name]
            {
                get
                {
                    LMC.LanguageType = ServiceInterface.GetLanguageType();
                    // A value of "auto" in any letter case is replaced by the part of the current
                    // thread's culture name before the first hyphen: "de-DE" gives "de" and
                    // "en-US" gives "en". The invariant culture has an empty name, which gives ""
                    // and matches no entry, so lookups fall back to untranslated or derived text.
                    if (LMC.LanguageType != null && LMC.LanguageType.ToLower() == "auto")
                    {
                        LMC.LanguageType = Thread.CurrentThread.CurrentCulture.Name.Split('-')[0];
                    }

                    return SelectPhrase(name);
                }
            }
        }

        /// <summary>
        /// Helper behind LMC.Word that refreshes the language the same way as
        /// LanguagePhraseSelector, then calls SelectWord with the key name. Because typeLanguage
        /// has a default, callers may write LMC.Word["key"] or LMC.Word["key",
        /// LMC.TranslateTypes.OnlyFirst].
        /// </summary>
        public class LanguageSelector
        {
            public string this[string name, TranslateTypes typeLanguage = TranslateTypes.UpperFirstLetters]
            {
                get
                {
                    // The shared static field is written on every lookup, so it always holds the
                    // service's latest answer rather than the value read at start-up.
                    LMC.LanguageType = ServiceInterface.GetLanguageType();
                    if (LMC.LanguageType != null && LMC.LanguageType.ToLower() == "auto")
                    {
                        LMC.LanguageType = Thread.CurrentThread.CurrentCulture.Name.Split('-')[0];
                    }
                    // The chosen TranslateTypes only matters when no cached entry, fixed name or
                    // message code answers the key.
                    return SelectWord(name, typeLanguage);
                }
            }
        }
    }



}
