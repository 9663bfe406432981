/*
 * Looks up display text for the designer UI by name and by the user's language code, and makes up
 * a fallback text for any name it does not know. The static constructor fills a fixed table of
 * numbered messages, then loads word entries from an XML file into a dictionary. Each entry maps a
 * word name to its text in each language. The language code comes from a language.txt file under
 * the roaming application data folder; "auto" or a missing file resolves to the language part of
 * the thread culture. Each read through the Phrase or Word indexer first refreshes LanguageType,
 * then runs SelectPhrase or SelectWord against the shared dictionaries. When a name is not found,
 * the generated text is appended to the XML file and cached in memory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace RALVIDOR.Flowster.Designer.Models
{
    /// <summary>
    /// All state is static and shared by every caller: the message table, the word dictionary, the
    /// list of seen language codes, the XML path and the cached language code. Nothing here takes a
    /// lock, and both indexers write LanguageType on every read.
    /// </summary>
    public static class LMC
    {

        /// <summary>
        /// Chooses how SelectWord turns an underscore name into fallback text. For
        /// "edit_user_rights", UpperFirstLetters gives "Edit User Rights", UpperAllLetters gives
        /// "EDIT USER RIGHTS" and OnlyFirst gives "Edit user rights".
        /// </summary>
        public enum TranslateTypes
        {
            UpperFirstLetters, UpperAllLetters, OnlyFirst
        }

        /// <summary>
        /// Indexer for free-text phrases. The Phrase property creates a new instance on every
        /// access, and the class holds no fields, so each read works only through LMC's static
        /// state.
        /// </summary>
        public class LanguagePhraseSelector
        {
            public string this[string name]
            {
                get
                {
                    // Blocks on the task until it completes. GetLanguageType reads language.txt
                    // only while its cached value is blank, so after the first nonblank result
                    // this line just copies the cached code into LanguageType.
                    LMC.LanguageType = LMC.GetLanguageType().Result;
                    // An "auto" value, in any letter case, is replaced by the part of the culture
                    // name before the first dash, for example "de-DE" gives "de". This matches the
                    // codes used as element names in the XML file.
                    if (LMC.LanguageType != null && LMC.LanguageType.ToLower() == "auto")
                        LMC.LanguageType = System.Threading.Thread.CurrentThread.CurrentCulture.Name.Split(new char[] { '-' })[0];
                    // The phrase itself is the lookup input, so SelectPhrase returns the phrase
                    // unchanged whenever no entry exists for the current language.
                    return LMC.SelectPhrase(name);
                }
            }
        }

        /// <summary>
        /// Indexer for underscore-style word names such as "edit_user_rights". Like the phrase
        /// selector, it is created fresh by the Word property and keeps no state of its own.
        /// </summary>
        public class LanguageSelector
        {
            /// <summary>
            /// The indexer takes an optional second argument, so callers can write Word["name"] to
            /// get the default UpperFirstLetters casing, or pass a TranslateTypes value to pick how
            /// the fallback text is cased.
            /// </summary>
            public string this[string name, TranslateTypes typeLanguage = TranslateTypes.UpperFirstLetters]
            {
                get
                {
                    // Same refresh as in the phrase selector: the language code is copied in
                    // before every lookup, so SelectWord always compares against the latest
                    // resolved code.
                    LMC.LanguageType = LMC.GetLanguageType().Result;
                    if (LMC.LanguageType != null && LMC.LanguageType.ToLower() == "auto")
                        LMC.LanguageType = System.Threading.Thread.CurrentThread.CurrentCulture.Name.Split(new char[] { '-' })[0];
                    // The casing mode only affects text generated for unknown names; entries found
                    // in the dictionary or the fixed tables are returned as stored.
                    return LMC.SelectWord(name, typeLanguage);
                }
            }
        }

        /// <summary>
        /// Current language code, compared case-sensitively with each entry's Type, which is the
        /// XML element name. It stays null until the static constructor's continuation or an
        /// indexer sets it.
        /// </summary>
        private static string _languageType;
        /// <summary>
        /// Stays empty until InitLMC sets it to the install-path file. Until then, WriteXMLNode
        /// finds no file at the empty path and writes nothing.
        /// </summary>
        private static string _designerXMLPath = "";
        /// <summary>
        /// Distinct language codes in the order they first appear in the XML file. A fallback entry
        /// gets one text per code here, so with no XML file loaded this list is empty.
        /// </summary>
        private static List<string> _languageTypesAvailable = new List<string>();

        /// <summary>
        /// Numbered messages keyed "MG" plus a number, filled once by FillMSGS. SelectWord consults
        /// it only after the word dictionary and the fixed names have missed.
        /// </summary>
        private static Dictionary<string, string> _msgsDictionary = new Dictionary<string, string>();
        /// <summary>
        /// Maps a word name, or "MSGADMIN" plus a hash for phrases, to that word's text in each
        /// language. It is loaded from XML and then grows as lookups miss, for the whole life of
        /// the type.
        /// </summary>
        private static Dictionary<string, List<FlowsterLanguage>> _wordDictionary = new Dictionary<string, List<FlowsterLanguage>>();

        /// <summary>
        /// Appends a word element named by wordName, with "en" and "de" children both holding
        /// wordValue, to the root of the designer XML file. It then saves the whole file back. The
        /// children are always these two codes, whatever codes were read from the file. Any
        /// exception from loading, editing or saving is swallowed, so a failed write leaves the
        /// in-memory cache as the only record of the entry.
        /// </summary>
        private static void WriteXMLNode(string wordName, string wordValue)
        {
            try {
                // A missing file, including the empty path used before InitLMC runs, turns the
                // call into a no-op instead of creating a new file.
                if (File.Exists(_designerXMLPath))
                {
                    // The full document is reloaded from disk on each call, so every unknown word
                    // costs one read and one full rewrite of the file.
                    XElement document = XElement.Load(_designerXMLPath);
                    XElement newElem = new XElement("word", new XAttribute("name", wordName));
                    newElem.Add(new XElement("en", wordValue));
                    newElem.Add(new XElement("de", wordValue));
                    if (document != null)
                    {
                        document.Add(newElem);
                        // Saving replaces the file's contents with the loaded tree plus the new
                        // element. Entries added by an earlier call are kept because they were
                        // reloaded from the file.
                        document.Save(_designerXMLPath);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Written by both indexers on every read and by the static constructor's continuation, so
        /// its value is whatever the last of these wrote.
        /// </summary>
        public static string LanguageType
        {
            get { return LMC._languageType; }
            set { LMC._languageType = value; }
        }

        /// <summary>
        /// A new selector on each access keeps call sites short (LMC.Phrase["..."]); the selector
        /// carries nothing between calls.
        /// </summary>
        public static LanguagePhraseSelector Phrase
        {
            get { return new LanguagePhraseSelector(); }
        }
        public static LanguageSelector Word
        {
            get { return new LanguageSelector(); }
        }

        /// <summary>
        /// Returns the field itself rather than a copy. Anything a caller adds or removes changes
        /// which languages new fallback entries are created for.
        /// </summary>
        public static List<string> LanguageTypesAvailable
        {
            get { return LMC._languageTypesAvailable; }
        }

        /// <summary>
        /// Uppercases only the first character, using the current culture, and leaves the rest
        /// untouched. For example "settings" becomes "Settings" and "sAMAccount" becomes
        /// "SAMAccount". Null and empty input both give an empty string, which lets SelectWord pass
        /// empty segments through.
        /// </summary>
        public static string UppercaseFirst(string s)
        {
            // Check for empty string.
            if (String.IsNullOrEmpty(s))
            {
                return string.Empty;
            }
            // Return char and concat substring.
            return char.ToUpper(s[0]) + s.Substring(1);
        }

        /// <summary>
        /// Hashes the ASCII bytes of the input with MD5 and returns the 16-byte digest as 32
        /// uppercase hex characters. Characters outside ASCII are encoded as '?' before hashing.
        /// Null input throws from GetBytes.
        /// </summary>
        public static string CalculateMD5Hash(string input)
        {
            MD5 md5 = System.Security.Cryptography.MD5.Create();
            byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
            byte[] hash = md5.ComputeHash(inputBytes);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                // "X2" writes each byte as exactly two uppercase hex digits with a leading zero,
                // so byte 10 becomes "0A" and the result length is always 32.
                sb.Append(hash[i].ToString("X2"));

            }
            return sb.ToString();
        }

        /// <summary>
        /// Tries two keys in a fixed order. The readable key is checked first, then the hashed key.
        /// If the readable key exists but has no text for the current language, the hashed key is
        /// not tried and the phrase is returned as given. Only when neither key exists is a new
        /// entry written to the XML file under the hashed key and cached.
        /// </summary>
        private static string SelectPhrase(string phrase)
        {
            // The hashed key is "MSGADMIN" followed by 32 hex digits, which gives long free-text
            // phrases a fixed-length name that is stable across runs.
            string key = "MSGADMIN" + CalculateMD5Hash(phrase);
            // The readable key lowercases the phrase and turns spaces into underscores, so "Save
            // File" looks up "save_file". Words typed in the XML file in that style are found
            // before the hashed key.
            string key2 = phrase.ToLower().Replace(" ", "_");
            if (LMC._wordDictionary.ContainsKey(key2))
            {
                // FirstOrDefault returns the first entry whose Type equals the current code. If
                // the XML word has two children for the same language, the first one wins; if none
                // match, the result is null.
                FlowsterLanguage language = LMC._wordDictionary[key2].FirstOrDefault((FlowsterLanguage a) => a.Type == _languageType);
                if (language != null) return language.Word;
            }
            else if (LMC._wordDictionary.ContainsKey(key))
            {
                FlowsterLanguage language = LMC._wordDictionary[key].FirstOrDefault((FlowsterLanguage a) => a.Type == _languageType);
                if (language != null) return language.Word;
            }
            else
            {
                // The XML write happens before the cache update. If the write fails silently, the
                // phrase is still cached and is not written again during this run.
                WriteXMLNode(key, phrase);
                List<FlowsterLanguage> flowsterLanguages = new List<FlowsterLanguage>();
                // Builds one entry per known language, all holding the untranslated phrase. A
                // lookup in any language then finds the same text until the file is edited and
                // reloaded.
                for (int i = 0; i < LanguageTypesAvailable.Count(); i++)
                {
                    flowsterLanguages.Add(new FlowsterLanguage { Type = LanguageTypesAvailable[i], Word = phrase });
                }
                // The Count guard means nothing is cached while no language codes are known. In
                // that case every later call with the same phrase repeats the XML write attempt.
                if (!LMC._wordDictionary.ContainsKey(key) && flowsterLanguages.Count > 0) LMC._wordDictionary.Add(key, flowsterLanguages);
            }
            return phrase;
        }

        /// <summary>
        /// Resolution order: the word dictionary by exact, case-sensitive name for the current
        /// language; then ten fixed names with English texts; then the numbered message table; and
        /// last, text built from the name's underscore segments. The built text is then written to
        /// the XML file and cached for every known language.
        /// </summary>
        private static string SelectWord(string name, TranslateTypes typeLanguage)
        {
            // A name found in the dictionary without text for the current language does not stop
            // here; it falls through to the fixed names, the message table and the generated text.
            if (LMC._wordDictionary.ContainsKey(name))
            {
                FlowsterLanguage language = LMC._wordDictionary[name].FirstOrDefault((FlowsterLanguage a) => a.Type == _languageType);
                if (language != null) return language.Word;
            }
            // These fixed names return the same English text in every language, but only when the
            // dictionary has no entry for the current language. An XML entry with the same name
            // takes precedence.
            if (name == "settings_error_msg65893") return "Please restart Flowster Studio in order to apply your internationalization settings."; if (name == "active_directory_u8943") return "Active Directory Autocomplete (sAMAccount)"; if (name == "active_directory_84920") return "Active Directory Validation (sAMAccount)";
            if (name == "upload_edit_msg8573") return "With this wizard you can upload/edit Workflows that have been designed with FLOWSTER STUDIO Designer into the FLOWSTER STUDIO Administrator for further maintenance and provisioning."; if (name == "text_block_msg_1938") return "Cannot upload an approval Workflow if no approval roles have been created."; if (name == "web_service_msg4389") return "Users in subgroups of selected groups are also granted permissions to the webservice."; if (name == "web_service_msg0934") return "Note: webservice will have to be re-enabled for security changes to apply.";
            if (name == "edit_rights_msgU8972") return "These are the Execution Groups for your user. Please choose the ones you would like to assign."; if (name == "edit_rights_gv_8956") return "Here you can edit user and group rights for a GlobalVariable"; if (name == "edit_rights_wf_msgU1256") return "Here you can edit user and group rights for a Workflow";
            // Messages from the table are returned as stored, including any {0} placeholders, and
            // are neither cached in the word dictionary nor written to the XML file.
            if (_msgsDictionary.ContainsKey(name)) return _msgsDictionary[name];
            // Splitting on '_' keeps empty segments, so "a__b" yields "a", "" and "b" and joins
            // back as "A  B" with two spaces, because UppercaseFirst returns an empty string for
            // the empty segment.
            string[] words = name.Split(new char[] { '_' });
            List<string> textList = new List<string>();
            // Marks whether the first segment has been handled. Only the OnlyFirst mode reads it,
            // so that only the leading segment is capitalised.
            Boolean useFirst = false;
            foreach (string word in words)
            {
                if (typeLanguage == TranslateTypes.UpperFirstLetters)
                    textList.Add(UppercaseFirst(word));
                else if (typeLanguage == TranslateTypes.UpperAllLetters)
                    textList.Add(word.ToUpper());
                else if (typeLanguage == TranslateTypes.OnlyFirst)
                {
                    if (!useFirst)
                    {
                        useFirst = true;
                        textList.Add(UppercaseFirst(word));
                    }
                    else
                        textList.Add(word);
                }
                else
                    textList.Add(word);
            }
            // Segments are joined with single spaces, so "upload_edit" with UpperFirstLetters
            // gives "Upload Edit".
            string text = String.Join(" ", textList.ToArray());
            // Unlike phrases, words are written under their plain name, so the new XML element
            // carries the same key that the next parse of the file will load.
            WriteXMLNode(name, text);
            List<FlowsterLanguage> flowsterLanguages = new List<FlowsterLanguage>();
            for (int i = 0; i < LanguageTypesAvailable.Count(); i++)
            {
                flowsterLanguages.Add(new FlowsterLanguage { Type = LanguageTypesAvailable[i], Word = text });
            }
            // The entry is cached even when the list is empty because no languages are known. A
            // later lookup then finds the key with no matching language, falls through, and
            // rebuilds the text. The ContainsKey guard keeps Add from throwing in that case.
            if (!LMC._wordDictionary.ContainsKey(name)) LMC._wordDictionary.Add(name, flowsterLanguages);
            return text;
        }

        /// <summary>
        /// Called once from the static constructor, outside its try block. Dictionary.Add throws on
        /// a repeated key, which would fail the type initializer and make every later use of LMC
        /// throw. Any new key must therefore be unique even where its text repeats an existing one.
        /// </summary>
        private static void FillMSGS()
        {
            // Texts that start with a period or a space, like this one, read as tails meant to
            // follow other text at the call site; they are returned without any joining.
            LMC._msgsDictionary.Add("MG1", ". Please renew your subscription in order to use FLOWSTER STUDIO after the license will expire.");
            LMC._msgsDictionary.Add("MG2", "No permission found. Category is not visible for non super admins until permissions are added and configured.");
            LMC._msgsDictionary.Add("MG3", "Connection String is mandatory");
            LMC._msgsDictionary.Add("MG4", "Please set a valid connection");
            LMC._msgsDictionary.Add("MG5", "Please set a valid wmi query");
            LMC._msgsDictionary.Add("MG6", "Value should not be empty.");
            LMC._msgsDictionary.Add("MG7", "Please select a group or an user");
            LMC._msgsDictionary.Add("MG8", ". Please refine your search");
            LMC._msgsDictionary.Add("MG9", "Results limited for 100 in the following entries: ");
            LMC._msgsDictionary.Add("MG10", "Domain name cannot be empty.");
            LMC._msgsDictionary.Add("MG11", "LDAP cannot be empty. Please fill in a valid value.");
            LMC._msgsDictionary.Add("MG12", "Domain name already exists.");
            LMC._msgsDictionary.Add("MG13", "Username cannot be empty. Please fill in a valid value.");
            LMC._msgsDictionary.Add("MG14", "Password cannot be empty. Please fill in a valid value.");
            LMC._msgsDictionary.Add("MG15", "Group name cannot be empty! Please enter a name for the Execution Group.");
            LMC._msgsDictionary.Add("MG16", "Group name already exists! Please enter another name for the Execution Group.");
            LMC._msgsDictionary.Add("MG17", "Folder name cannot be empty! Please enter a name for the folder.");
            LMC._msgsDictionary.Add("MG18", "Folder name already exists! Please enter another name for the folder.");
            LMC._msgsDictionary.Add("MG19", "Script name cannot be empty! Please enter a name for the script.");
            LMC._msgsDictionary.Add("MG20", "Script name already exists! Please enter another name for the script.");
            LMC._msgsDictionary.Add("MG21", "Folder name cannot be empty! Please enter a name for the folder.");
            LMC._msgsDictionary.Add("MG22", "Folder name already exists! Please enter another name for the folder.");
            LMC._msgsDictionary.Add("MG23", "Global variable name cannot be empty! Please enter a name for the variable.");
            LMC._msgsDictionary.Add("MG24", "Global variable name already exists! Please enter another name for the variable.");
            LMC._msgsDictionary.Add("MG25", "Display name already exists. Please choose a different display name for this parameter.");
            LMC._msgsDictionary.Add("MG26", "Display name already exists. Please choose a different display name for this parameter.");
            LMC._msgsDictionary.Add("MG27", "Agent name already exists. Please choose another name for the Agent.");
            LMC._msgsDictionary.Add("MG28", "Please enter the agent name.");
            LMC._msgsDictionary.Add("MG29", "Setting name already exists. Please choose another name for the setting.");
            LMC._msgsDictionary.Add("MG30", "Please fill in the setting value.");
            LMC._msgsDictionary.Add("MG31", "Please fill in the setting name.");
            LMC._msgsDictionary.Add("MG32", "Please select a category");
            LMC._msgsDictionary.Add("MG33", "Please provide a valid name");
            LMC._msgsDictionary.Add("MG34", "Please enter at least 5 characters for description");
            LMC._msgsDictionary.Add("MG35", "Name already exists");
            LMC._msgsDictionary.Add("MG36", "Error adding new category. Please check the category list");
            LMC._msgsDictionary.Add("MG37", "Please select an image file of maximum 200 KB");
            LMC._msgsDictionary.Add("MG38", "Please select a valid image file");
            LMC._msgsDictionary.Add("MG39", "Picture height and width should be less than 256 px.");
            LMC._msgsDictionary.Add("MG40", "Client App name already exists. Please choose another name for the Client App.");
            LMC._msgsDictionary.Add("MG41", "Setting name already exists. Please choose another name for the setting.");
            LMC._msgsDictionary.Add("MG42", "Please fill in the setting value.");
            LMC._msgsDictionary.Add("MG43", "Please fill in the setting name.");
            LMC._msgsDictionary.Add("MG44", "Please enter a value for host");
            LMC._msgsDictionary.Add("MG45", "Please enter a value for Database name");
            LMC._msgsDictionary.Add("MG46", "Please enter a value for username");
            LMC._msgsDictionary.Add("MG47", "Please enter a value for password");
            LMC._msgsDictionary.Add("MG48", "The password and confirm password values do not match");
            LMC._msgsDictionary.Add("MG49", "Please enter a valid IP for the Endpoint.");
            LMC._msgsDictionary.Add("MG50", "Endpoint already exists! Please enter another Endpoint.");
            LMC._msgsDictionary.Add("MG51", "Group name cannot be empty! Please enter a name for the Execution Group.");
            LMC._msgsDictionary.Add("MG52", "Group name already exists! Please enter another name for the Execution Group.");
            LMC._msgsDictionary.Add("MG53", "The chosen DisplayName is already in use by another parameter. Please use an unique DisplayName for each parameter.");
            LMC._msgsDictionary.Add("MG54", "Your default value field is empty. You should provide a valid default value.");
            LMC._msgsDictionary.Add("MG55", "Command Field is mandatory.");
            LMC._msgsDictionary.Add("MG56", "Connection Field is mandatory.");
            LMC._msgsDictionary.Add("MG57", "Your script field is empty. You should provide a valid Powershell script.");
            LMC._msgsDictionary.Add("MG58", "WMI Query Field is mandatory.");
            LMC._msgsDictionary.Add("MG59", "SSH Query Field is mandatory.");
            LMC._msgsDictionary.Add("MG60", "No Custom values found. Please fill in some data.");
            LMC._msgsDictionary.Add("MG61", "Command Field is mandatory.");
            LMC._msgsDictionary.Add("MG62", "Connection Field is mandatory.");
            LMC._msgsDictionary.Add("MG63", "Your script field is empty. You should provide a valid Powershell script.");
            LMC._msgsDictionary.Add("MG64", "WMI Query Field is mandatory.");
            LMC._msgsDictionary.Add("MG65", "SSH Query Field is mandatory.");
            LMC._msgsDictionary.Add("MG66", "Error parsing the Date value. Your date was not saved.");
            LMC._msgsDictionary.Add("MG67", "The Confirm Password value does not match the Password value. Please check the password");
            LMC._msgsDictionary.Add("MG68", "The password value is empty. Please check the password");
            LMC._msgsDictionary.Add("MG69", "Connection OK");
            LMC._msgsDictionary.Add("MG70", "Connection Failed");
            LMC._msgsDictionary.Add("MG71", "Connection Failed");
            LMC._msgsDictionary.Add("MG72", "AD attribute name was not found in the current schema. Please check the value in order to preview the result.");
            LMC._msgsDictionary.Add("MG73", "Unable to browse the selected domain. Please check the Domain settings.");
            LMC._msgsDictionary.Add("MG74", "Please enter a valid server");
            LMC._msgsDictionary.Add("MG75", "Port range excedeed.");
            LMC._msgsDictionary.Add("MG76", "Value cannot start with 0.");
            LMC._msgsDictionary.Add("MG77", "Please enter a valid port value.");
            LMC._msgsDictionary.Add("MG78", "Please enter a valid server");
            LMC._msgsDictionary.Add("MG79", "Note: User credentials cannot be used for local connections.");
            LMC._msgsDictionary.Add("MG80", "SSH connection established");
            LMC._msgsDictionary.Add("MG81", "SSH connection error");
            LMC._msgsDictionary.Add("MG82", "SSH cannot be executed. Please check your syntax");
            LMC._msgsDictionary.Add("MG83", "The script cannot be executed");
            LMC._msgsDictionary.Add("MG84", "Please be careful that the searched AD objects contain the selected properties. Otherwise will not be loaded.");
            LMC._msgsDictionary.Add("MG85", " is not a direct member of Portal's security groups. Please check  if the user is member of an attached AD group or add it to the security groups in order to acces the portal.");
            LMC._msgsDictionary.Add("MG86", " are not a direct member of Portal's security groups. Please check  if the users are members of an attached AD group or add them to the security groups in order to acces the portal.");
            LMC._msgsDictionary.Add("MG87", "Please select at least one role for an approval Workflow.");
            LMC._msgsDictionary.Add("MG88", "Endpoint cannot be empty.");
            LMC._msgsDictionary.Add("MG89", "Please enter a valid IP for the Endpoint.");
            LMC._msgsDictionary.Add("MG90", "Group cannot be empty.");
            LMC._msgsDictionary.Add("MG91", "Type cannot be empty.");
            LMC._msgsDictionary.Add("MG92", "Enpoint already exists! Please enter another Endpoint.");
            LMC._msgsDictionary.Add("MG93", "Name is already in use. Please choose a different one.");
            LMC._msgsDictionary.Add("MG94", "You cannot change the group type as the parent group is not an Admin group!");
            LMC._msgsDictionary.Add("MG95", "Please enter a group name.");
            LMC._msgsDictionary.Add("MG96", "Profile loaded.");
            LMC._msgsDictionary.Add("MG97", "Please select a profile to load.");
            LMC._msgsDictionary.Add("MG98", "Profile imported successfully.");
            LMC._msgsDictionary.Add("MG99", "Profile exported successfully.");
            LMC._msgsDictionary.Add("MG100", "Error exporting profile.");
            LMC._msgsDictionary.Add("MG101", "No profile selected.");
            LMC._msgsDictionary.Add("MG102", "Are you sure you want to delete the selected profile?");
            LMC._msgsDictionary.Add("MG103", "No profile selected.");
            LMC._msgsDictionary.Add("MG104", "Please select an image file of maximum 200 KB");
            LMC._msgsDictionary.Add("MG105", "Please select a valid image file");
            LMC._msgsDictionary.Add("MG106", "Picture height and width should be less than 256 px.");
            LMC._msgsDictionary.Add("MG107", "Wrong password for: ");
            LMC._msgsDictionary.Add("MG108", "Please enter a password");
            LMC._msgsDictionary.Add("MG109", "Please enter the permission name.");
            LMC._msgsDictionary.Add("MG110", "Profile loaded.");
            LMC._msgsDictionary.Add("MG111", "Please enter the user password");
            LMC._msgsDictionary.Add("MG112", "Role name cannot be empty!");
            LMC._msgsDictionary.Add("MG113", "Duplicate role name! Please choose another name.");
            LMC._msgsDictionary.Add("MG114", "Please select at least one assignment!");
            LMC._msgsDictionary.Add("MG115", "Duplicate role name! Please choose another name.");
            LMC._msgsDictionary.Add("MG116", "Please select at least one assignment!");
            LMC._msgsDictionary.Add("MG117", "Please fill in the profile name first!");
            LMC._msgsDictionary.Add("MG118", "Please select a profile to update");
            LMC._msgsDictionary.Add("MG119", "No profile selected.");
            // Int32.MaxValue is concatenated when the table is filled, so the stored text contains
            // the digits 2147483647.
            LMC._msgsDictionary.Add("MG120", "Please choose an integer number between 1 and " + Int32.MaxValue + " for the executions number!");
            LMC._msgsDictionary.Add("MG121", "Export completed to file: ");
            LMC._msgsDictionary.Add("MG122", "Visual tracking is not available because workflow tracking is too long.");
            LMC._msgsDictionary.Add("MG123", "Version name is empty!");
            LMC._msgsDictionary.Add("MG124", "No version has been selected. Please select a version before changing it.");
            LMC._msgsDictionary.Add("MG125", "Example copied to clipboard.");
            LMC._msgsDictionary.Add("MG126", "An error while deleting webservice: ");
            LMC._msgsDictionary.Add("MG127", "Please select a role first");
            LMC._msgsDictionary.Add("MG128", "Are you sure you want to delete this role?");
            LMC._msgsDictionary.Add("MG129", "Role is used in approval process. Remove the role mapping first!");
            LMC._msgsDictionary.Add("MG130", "Please select a role first");
            LMC._msgsDictionary.Add("MG131", "Are you sure you want to delete this Client App?");
            LMC._msgsDictionary.Add("MG132", "No Client App selected");
            LMC._msgsDictionary.Add("MG133", "Are you sure you want to delete this setting?");
            LMC._msgsDictionary.Add("MG134", "No setting selected");
            LMC._msgsDictionary.Add("MG135", "Please enter a valid Client App name.");
            LMC._msgsDictionary.Add("MG136", "Client App name already exists. Please choose another name for the Client App.");
            LMC._msgsDictionary.Add("MG137", "Changes saved successfully.");
            LMC._msgsDictionary.Add("MG138", "Problem saving new changes.");
            LMC._msgsDictionary.Add("MG139", "Please enter a valid setting name.");
            LMC._msgsDictionary.Add("MG140", "Setting name already exists. Please choose another name for the setting.");
            LMC._msgsDictionary.Add("MG141", "Please enter a valid setting value.");
            LMC._msgsDictionary.Add("MG142", "Changes saved successfuly.");
            LMC._msgsDictionary.Add("MG143", "Problem saving new settings.");
            LMC._msgsDictionary.Add("MG144", "Configuration saved successfuly");
            LMC._msgsDictionary.Add("MG145", "Unable to save the selected configuration");
            LMC._msgsDictionary.Add("MG146", "Picture height and width should be less than 256 px.");
            LMC._msgsDictionary.Add("MG147", "Picture size should be less than 200 KB.");
            LMC._msgsDictionary.Add("MG148", "This domain cannot be deletet as you must have at least one.");
            LMC._msgsDictionary.Add("MG149", "This domain still has linked user/groups on the Security Groups page and it cannot be deleted.");
            LMC._msgsDictionary.Add("MG150", "Are you sure you want to delete the selected domain?");
            LMC._msgsDictionary.Add("MG151", "Domain name cannot be empty.");
            LMC._msgsDictionary.Add("MG152", "Username name cannot be empty.");
            LMC._msgsDictionary.Add("MG153", "Password name cannot be empty.");
            LMC._msgsDictionary.Add("MG154", "Domain name already exists. Please check Domain Name.");
            LMC._msgsDictionary.Add("MG155", "Domain edited successfully.");
            LMC._msgsDictionary.Add("MG156", "LDAP cannot be empty Please fill in a valid value.");
            LMC._msgsDictionary.Add("MG157", "Maximum number of execution agents for your current license is reached. You cannot add another agent to database at this moment.");
            LMC._msgsDictionary.Add("MG158", "Please select an Execution Group");
            // Embedded "\n" sequences are kept in the stored text, so the message shows on several
            // lines wherever the text is displayed as is.
            LMC._msgsDictionary.Add("MG159", "The selected Execution Group is assigned to the Workflows below and would not be deleted:\n");
            LMC._msgsDictionary.Add("MG160", "Are you sure you want to remove the selected Execution Group?  \nThis will also remove the Execution Agents configured within.  \nINFO: Removing an Execution Agent from the database will not uninstall it.");
            LMC._msgsDictionary.Add("MG161", "Please select an Execution Group");
            LMC._msgsDictionary.Add("MG162", "Please select an Execution Agent");
            LMC._msgsDictionary.Add("MG163", "Are you sure you want to delete this folder?");
            LMC._msgsDictionary.Add("MG164", "Folder deleted.");
            LMC._msgsDictionary.Add("MG165", "Are you sure you want to delete this global variable?");
            LMC._msgsDictionary.Add("MG166", "Global variable deleted.");
            LMC._msgsDictionary.Add("MG167", "Please select a folder first.");
            LMC._msgsDictionary.Add("MG168", "Folder name cannot be empty! Please enter a nanme for the folder.");
            LMC._msgsDictionary.Add("MG169", "Folder name already exists! Please enter another name for the folder.");
            LMC._msgsDictionary.Add("MG170", "Folder edited successfuly.");
            LMC._msgsDictionary.Add("MG171", "Global variable name cannot be empty! Please enter a name for the variable.");
            LMC._msgsDictionary.Add("MG172", "Global variable name already exists! Please enter another nanme for the variable.");
            LMC._msgsDictionary.Add("MG173", "Variable edited successfuly.");
            LMC._msgsDictionary.Add("MG174", "Please select a folder first.");
            LMC._msgsDictionary.Add("MG175", "Global Variables exported successfully.");
            LMC._msgsDictionary.Add("MG176", "Error exporting Global Variables.");
            LMC._msgsDictionary.Add("MG177", "Global Variables imported successfully.");
            LMC._msgsDictionary.Add("MG178", "Error importing Global Variables.");
            LMC._msgsDictionary.Add("MG179", "No group is checked.");
            LMC._msgsDictionary.Add("MG180", "Are you sure you want to delete the checked group(s)? Workflows and webservices that use the groups will be affected");
            LMC._msgsDictionary.Add("MG181", " cannot be deleted because is global administrator.");
            LMC._msgsDictionary.Add("MG182", " cannot be deleted because it is used in a Permission.");
            LMC._msgsDictionary.Add("MG183", " cannot be deleted as it is a part of a running approval process.");
            LMC._msgsDictionary.Add("MG184", "Webservices rights have changed. For the changes to be applied, manually re-enable the webservices.");
            // Texts holding {0} and {1} placeholders are returned unfilled by SelectWord; passing
            // them through string.Format without enough arguments would throw FormatException.
            LMC._msgsDictionary.Add("MG185", "Are you sure to remove user: {0} from {1} group ? ");
            LMC._msgsDictionary.Add("MG186", " cannot be deleted because is last super admin.");
            LMC._msgsDictionary.Add("MG187", "The child removed is used in an active webservice. Please check your active webservices and republish them in order to update the changes.");
            LMC._msgsDictionary.Add("MG188", " cannot be deleted because is super admin.");
            LMC._msgsDictionary.Add("MG189", "Adding an Admin group to a User group is not allowed.");
            LMC._msgsDictionary.Add("MG190", "Adding an User group to a Admin group is not allowed.");
            LMC._msgsDictionary.Add("MG191", "Are you sure you want to move {0} to the {1} group?");
            LMC._msgsDictionary.Add("MG192", "Unable to browse the selected domain. Please check the Domain settings.");
            LMC._msgsDictionary.Add("MG193", "Permission name cannot be empty");
            LMC._msgsDictionary.Add("MG194", "Changes made successfully");
            LMC._msgsDictionary.Add("MG195", "Are you sure you want to delete permission: ");
            LMC._msgsDictionary.Add("MG196", "Permission deleted successfully");
            LMC._msgsDictionary.Add("MG197", "Are you sure you want to stop the selected Workflows?");
            LMC._msgsDictionary.Add("MG198", "Please refresh the page after a while to check if the Workflows have stopped if the result is not immediate!");
            LMC._msgsDictionary.Add("MG199", "Are you sure you want to stop the selected scheduled Workflows?");
            LMC._msgsDictionary.Add("MG200", "Are you sure you want to stop all scheduled Workflows?");
            LMC._msgsDictionary.Add("MG201", "Please select scheduled Workflow");
            LMC._msgsDictionary.Add("MG202", "One or more scripts are being used by a Workflow. Are you sure you want to delete this folder?");
            LMC._msgsDictionary.Add("MG203", "Folder deleted.");
            LMC._msgsDictionary.Add("MG204", "Are you sure you want to delete this folder?");
            LMC._msgsDictionary.Add("MG205", "The script is being used by a Workflow. Are you sure you want to delete it?");
            LMC._msgsDictionary.Add("MG206", "Script deleted.");
            LMC._msgsDictionary.Add("MG207", "Are you sure you want to delete this script?");
            LMC._msgsDictionary.Add("MG208", "Please select a folder first.");
            LMC._msgsDictionary.Add("MG209", "Folder name cannot be empty! Please enter a nanme for the folder.");
            LMC._msgsDictionary.Add("MG210", "Folder name already exists! Please enter another name for the folder.");
            LMC._msgsDictionary.Add("MG211", "Folder edited successfuly.");
            LMC._msgsDictionary.Add("MG212", "Script name cannot be empty! Please enter a name for the script.");
            LMC._msgsDictionary.Add("MG213", "Script name already exists! Please enter another nanme for the script.");
            LMC._msgsDictionary.Add("MG214", "Script edited successfuly.");
            LMC._msgsDictionary.Add("MG215", "Error reading script file");
            LMC._msgsDictionary.Add("MG216", "Please enter a valid LDAP connection string.");
            LMC._msgsDictionary.Add("MG217", "Please enter a valid email system, or select default email system from the list");
            LMC._msgsDictionary.Add("MG218", "Please enter a valid port value in the Email Port box");
            LMC._msgsDictionary.Add("MG219", "Please enter a valid port value in the Imap4 Port box");
            LMC._msgsDictionary.Add("MG220", "Please enter a valid email address for Admin Notification");
            LMC._msgsDictionary.Add("MG221", "Please enter a valid email address for Email Account");
            LMC._msgsDictionary.Add("MG222", "Settings saved");
            LMC._msgsDictionary.Add("MG223", "Error saving settings");
            LMC._msgsDictionary.Add("MG224", "Empty value for LDAP string is not allowed");
            LMC._msgsDictionary.Add("MG225", "No license file found!");
            LMC._msgsDictionary.Add("MG226", "Empty license file!");
            LMC._msgsDictionary.Add("MG227", "No license applied.");
            LMC._msgsDictionary.Add("MG228", "Are you sure you wish to remove the current FLOWSTER STUDIO license?");
            LMC._msgsDictionary.Add("MG229", "The license was removed. Please apply a new one.");
            LMC._msgsDictionary.Add("MG230", "Network share setting saved");
            LMC._msgsDictionary.Add("MG231", "Error saving setting");
            LMC._msgsDictionary.Add("MG232", "Invalid path");
            LMC._msgsDictionary.Add("MG233", "Please enter a numeric value between 1 and 65535 in the HTTPS Port textbox.");
            LMC._msgsDictionary.Add("MG234", "Chosen port is not available. Please choose a different one");
            LMC._msgsDictionary.Add("MG235", "Please enter a numeric value between 1 and 65535 in the HTTPS Port textbox.");
            LMC._msgsDictionary.Add("MG236", "Please choose a certificate first.");
            LMC._msgsDictionary.Add("MG237", "The port must have a value between 1 and 65535. Please check client({0}) settings.");
            LMC._msgsDictionary.Add("MG238", "Client({0}) port is already in use. Please set a different one");
            LMC._msgsDictionary.Add("MG239", "The port must have a value between 1 and 65535. Please check client({0}) settings.");
            LMC._msgsDictionary.Add("MG240", "Please choose a certificate first.");
            LMC._msgsDictionary.Add("MG241", "An error has occured on the remote connection. Please check logs.");
            LMC._msgsDictionary.Add("MG242", "SSL successfully enabled");
            LMC._msgsDictionary.Add("MG243", "There was an error enabling ssl. Please choose a self-signed certificate.");
            LMC._msgsDictionary.Add("MG244", "SSL disabled");
            LMC._msgsDictionary.Add("MG245", "SSL successfully disabled");
            LMC._msgsDictionary.Add("MG246", "There was an error disabling ssl");
            LMC._msgsDictionary.Add("MG247", "Certificate was created and selected!");
            LMC._msgsDictionary.Add("MG248", "Certificate could not be added to the store!");
            LMC._msgsDictionary.Add("MG249", "A previously created certificate was found and selected!");
            LMC._msgsDictionary.Add("MG250", "Please select a valid date time.");
            LMC._msgsDictionary.Add("MG251", "Please select a date earlier than today.");
            LMC._msgsDictionary.Add("MG252", "Are you sure you want to clear Logs older than ");
            LMC._msgsDictionary.Add("MG253", "Logs cleared.");
            LMC._msgsDictionary.Add("MG254", "The default certificate cannot be found");
            LMC._msgsDictionary.Add("MG255", "Setting applied!");
            LMC._msgsDictionary.Add("MG256", "Timestamp already added!");
            LMC._msgsDictionary.Add("MG257", "Please disable the webservice first.");
            LMC._msgsDictionary.Add("MG258", "Please select a Workflow first.");
            LMC._msgsDictionary.Add("MG259", "Invalid URI.");
            LMC._msgsDictionary.Add("MG260", "Please disable the webservice first.");
            LMC._msgsDictionary.Add("MG261", "Create Feature failed. Please check error logs.");
            LMC._msgsDictionary.Add("MG262", "Please enter a valid value for the configured timeout, greater than 0.");
            LMC._msgsDictionary.Add("MG263", "Port address cannot be empty.");
            LMC._msgsDictionary.Add("MG264", "Port range excedeed.");
            LMC._msgsDictionary.Add("MG265", "Value cannot start with 0.");
            LMC._msgsDictionary.Add("MG266", "Please enter a valid port value.");
            LMC._msgsDictionary.Add("MG267", "Port is already in use in an active webservice or is not available.");
            LMC._msgsDictionary.Add("MG268", "You cannot toogle active a checked out timestamp.");
            LMC._msgsDictionary.Add("MG269", "Are you sure to delete the ");
            LMC._msgsDictionary.Add("MG270", " and its children");
            LMC._msgsDictionary.Add("MG271", "?  This cannot be undone.");
            LMC._msgsDictionary.Add("MG272", "Please select a category first!");
            // The escaped quotes surround the {0} placeholder, and "\r\n" puts the question on its
            // own line.
            LMC._msgsDictionary.Add("MG273", "Directory \"{0}\" already exists!\r\n Do you want to overwrite it?");
            LMC._msgsDictionary.Add("MG274", "Workflow(s) succesfully exported!");
            LMC._msgsDictionary.Add("MG275", "No Workflow(s) exported!");
            LMC._msgsDictionary.Add("MG276", "Workflow(s) succesfully exported!");
            LMC._msgsDictionary.Add("MG277", "No Workflow(s) exported!");
            LMC._msgsDictionary.Add("MG279", "Operation is disabled.");
            LMC._msgsDictionary.Add("MG280", " or one subcategory has a timestamp that is published as a webservice. Disable webservice first.");
            LMC._msgsDictionary.Add("MG281", " or one subcategory has a timestamp that is used in an active approval process. Finish the approval process first.");
            LMC._msgsDictionary.Add("MG282", "Workflows limit reached (Current limit: {0}). Please purchase a new license to increase the limit.");
            LMC._msgsDictionary.Add("MG283", "{0} of {1} Workflow(s) imported.{2}");
            LMC._msgsDictionary.Add("MG284", "Display name: {0} has a timestamp that is published as a webservice. Disable webservice first.");
            LMC._msgsDictionary.Add("MG285", "Display name: {0} has a timestamp that is used in an active approval process. Finish the approval process first.");
            LMC._msgsDictionary.Add("MG286", "Operation is disabled.");
            LMC._msgsDictionary.Add("MG287", "Version name: {0} has a timestamp that is published as a webservice. Disable webservice first.");
            LMC._msgsDictionary.Add("MG288", "Version name: {0} has a timestamp that is used in an active approval process. Finish the approval process first.");
            LMC._msgsDictionary.Add("MG289", "This workflow timestamp is ");
            LMC._msgsDictionary.Add("MG290", "This will override previous checkouts. Do you want to continue ?");
            LMC._msgsDictionary.Add("MG291", "Please check your temporary folder rights - ");
            LMC._msgsDictionary.Add("MG292", " exists in a published webservice. Disable webservice first.");
            LMC._msgsDictionary.Add("MG293", " is used in an active approval process. Please wait for it to complete.");
            LMC._msgsDictionary.Add("MG294", "There is at least one Workflow timestamp checked out. Operation is disabled.");
            LMC._msgsDictionary.Add("MG295", "Move Workflow '{0}' to category '{1}' ?");
            LMC._msgsDictionary.Add("MG296", "Are you sure you want to delete this virtual parameter?");
            LMC._msgsDictionary.Add("MG297", "Error fetching data to the report. ");
            LMC._msgsDictionary.Add("MG298", "Are you sure you want to delete this agent?");
            LMC._msgsDictionary.Add("MG299", "No agent selected");
            LMC._msgsDictionary.Add("MG300", "Are you sure you want to delete this setting?");
            LMC._msgsDictionary.Add("MG301", "No settings selected");
            LMC._msgsDictionary.Add("MG302", "Please enter a valid agent name.");
            LMC._msgsDictionary.Add("MG303", "Agent name already exists. Please choose another name for the agent.");
            LMC._msgsDictionary.Add("MG304", "Changes saved successfully.");
            LMC._msgsDictionary.Add("MG305", "Problem saving new changes.");
            LMC._msgsDictionary.Add("MG306", "Please enter a valid setting name.");
            LMC._msgsDictionary.Add("MG307", "Setting name already exists. Please choose another name for the setting.");
            LMC._msgsDictionary.Add("MG308", "Please enter a valid setting value.");
            LMC._msgsDictionary.Add("MG309", "Please select a valid image file");
            LMC._msgsDictionary.Add("MG310", "Reset function is not permitted when at least one workflow is pending for approval. Please denny/approve it and try again.");
            LMC._msgsDictionary.Add("MG311", "Please select a timestamp before setting an approval.");
            LMC._msgsDictionary.Add("MG312", "Please enter a valid number of days.");
            LMC._msgsDictionary.Add("MG313", "Warning! Another {0} already opened. This session does not have access to files in use by the other session. Only one {0} running instance allowed.");
            LMC._msgsDictionary.Add("MG314", "Warning opened FLOWSTER STUDIO Designer processes were found. Closing Administrator will close them too. Do you wish to continue?");
            LMC._msgsDictionary.Add("MG315", "If you choose not to select any Datacenter at this time, you will be allowed to select it directly from the Flowster Studio Portal");
            LMC._msgsDictionary.Add("MG316", "The workflow filename you have entered already exists. Please enter other name for the filename.");
            LMC._msgsDictionary.Add("MG317", "The workflow filename you have entered is not valid. Use only alphanumeric(alphabetic and numeric) characters or remove empty spaces. Please choose other filename.");
            LMC._msgsDictionary.Add("MG318", "Invalid Parameter Type");
            LMC._msgsDictionary.Add("MG319", "This parameter type configuration cannot be set to the type: ");
            LMC._msgsDictionary.Add("MG320", "Changing the type of the Execution Group will remove all its Execution Agents. Are you sure that you want to continue?");
            LMC._msgsDictionary.Add("MG321", "You do not have sufficient rights. Please contact your administrator.");
            LMC._msgsDictionary.Add("MG322", "The selected Execution Group is assigned to the Workflows below and would not be edited:\n");

            // The "MGG" prefix makes this key distinct from "MG234", so both entries coexist in
            // the table.
            LMC._msgsDictionary.Add("MGG234", "Enable Engine Server Selection at startup for current user");
        }

        /// <summary>
        /// Reads the root's direct child elements named "word". Each word's key is the value of its
        /// first attribute, whatever that attribute is named, and each child element becomes one
        /// language entry. For example, a word element holding &lt;en&gt;Save&lt;/en&gt; and
        /// &lt;de&gt;Speichern&lt;/de&gt; becomes two entries with Type "en" and "de". A missing
        /// file adds nothing, and malformed XML throws out of XElement.Load to the caller.
        /// </summary>
        private static void ParseLanguageXML(string xmlPath)
        {
            if (File.Exists(xmlPath))
            {
                XElement LXML = XElement.Load(xmlPath);
                // The string "word" converts to an XName with no namespace, so word elements
                // inside a namespace are not matched.
                foreach (var element in LXML.Elements().Where((XElement a) => a.Name == "word"))
                {
                    // Words whose first attribute is missing or empty are skipped, because they
                    // would have no usable key.
                    if (element.FirstAttribute != null && !String.IsNullOrEmpty(element.FirstAttribute.Value))
                    {
                        // If the file holds the same key twice, the first occurrence wins and
                        // later ones are ignored. WriteXMLNode appends new words at the end of the
                        // file, so an appended duplicate never replaces an earlier entry on
                        // reload.
                        if (!LMC._wordDictionary.ContainsKey(element.FirstAttribute.Value))
                        {
                            // Each child's local name becomes the language code and its Value
                            // becomes the text. Value joins all descendant text, so nested markup
                            // inside a language element is flattened into one string.
                            List<FlowsterLanguage> flowsterlanguages = element.Elements().Select((XElement a) => new FlowsterLanguage { Type = a.Name.LocalName, Word = a.Value }).ToList();
                            // A word element with no child elements gives an empty list and is not
                            // added, so its key stays free for a later duplicate or for fallback
                            // generation.
                            if (flowsterlanguages != null && flowsterlanguages.Count > 0)
                            {
                                LMC._wordDictionary.Add(element.FirstAttribute.Value, flowsterlanguages);
                                foreach (FlowsterLanguage flowsterLanguage in flowsterlanguages)
                                {
                                    // A linear search keeps the list free of repeats and in order
                                    // of first appearance; codes from skipped words never reach
                                    // it.
                                    if (LMC._languageTypesAvailable.FirstOrDefault((string a) => a == flowsterLanguage.Type) == null)
                                        LMC._languageTypesAvailable.Add(flowsterLanguage.Type);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs once, before the first use of any LMC member. FillMSGS comes first, so the message
        /// table is complete before anything else. GetLanguageType has no awaits and returns an
        /// already finished task. The ContinueWith callback may still run later on another thread,
        /// so LanguageType can still be null while InitLMC runs. Any exception from InitLMC,
        /// including a malformed XML file, is swallowed, and the type stays usable with empty word
        /// data.
        /// </summary>
        static LMC()
        {
            FillMSGS();
            // The continuation's return value is discarded; its only effect is setting
            // LanguageType. The indexers set LanguageType themselves anyway before each lookup.
            GetLanguageType().ContinueWith((Task<string> x) =>
            {
                string lngType = x.Result;
                LMC.LanguageType = lngType;
                return lngType;
            });
            try
            {
                InitLMC();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Loads the designer XML next to the install path first, then makes sure language.txt
        /// exists and is not empty. If parsing throws, the language.txt step never runs in this
        /// call, because that exception leaves InitLMC before the inner try.
        /// </summary>
        private static void InitLMC()
        {
            _designerXMLPath = Path.Combine(App.InstallPath, "designer_language.xml");
            ParseLanguageXML(_designerXMLPath);
            try
            {
                // The settings folder sits under the user's roaming application data directory.
                // CreateDirectory is called only when the folder is absent, and any IO failure
                // here falls to the empty catch below.
                string flowsterDir = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "FlowsterSolutions");
                if (!Directory.Exists(flowsterDir))
                {
                    Directory.CreateDirectory(flowsterDir);
                }
                string flowsterLanguageFile = Path.Combine(flowsterDir, "language.txt");
                // On a first run the file gets the resolved code, such as "de", if the
                // constructor's continuation has already set LanguageType. Otherwise it gets
                // "Auto". Both are valid on the next start because GetLanguageType lowercases and
                // resolves the value.
                if (!File.Exists(flowsterLanguageFile))
                {
                    System.IO.StreamWriter file = new System.IO.StreamWriter(flowsterLanguageFile, false);
                    file.Write(LanguageType != null && LanguageType != "" ? LanguageType : "Auto");
                    file.Close();
                }
                else if (string.IsNullOrEmpty(File.ReadAllText(flowsterLanguageFile)))
                {
                    System.IO.StreamWriter file = new System.IO.StreamWriter(flowsterLanguageFile, false);
                    file.Write("auto");
                    file.Close();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Cached language code shared by every call. Once it holds a nonblank value,
        /// GetLanguageType never reads language.txt again, so later edits to the file take effect
        /// only after the process restarts.
        /// </summary>
        static string lgContent = "";
        /// <summary>
        /// Despite the async signature, nothing is awaited. The whole method runs synchronously on
        /// the caller's thread and returns a finished task, which is why the indexers can call
        /// .Result on it.
        /// </summary>
        public static async Task<string> GetLanguageType()
        {
            if (string.IsNullOrWhiteSpace(lgContent))
            {
                string flowsterLanguageFile = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "FlowsterSolutions", "language.txt");
                string lngType = "";
                // The file is read twice: once whole, trimmed and lowercased, to decide whether it
                // has any content, and then again line by line. A whitespace-only file counts as
                // missing and takes the culture branch.
                if (File.Exists(flowsterLanguageFile) && !String.IsNullOrEmpty(File.ReadAllText(flowsterLanguageFile).Trim().ToLower()))
                {
                    string[] lgLines = File.ReadAllLines(flowsterLanguageFile);
                    // Only the first line is used, so a file holding "de" and then "en" on
                    // separate lines gives "de". If the first line is blank but later lines are
                    // not, the code becomes empty, and the blank cache makes the next call read
                    // the file again.
                    lgContent = (lgLines != null && lgLines.Count() > 0)?lgLines[0]:"auto";
                    // Lowercasing and trimming make " AUTO " and "De" compare as "auto" and "de",
                    // matching the lowercase element names written by WriteXMLNode.
                    lgContent = lgContent.ToLower().Trim();
                    if (lgContent == "auto")
                    {
                        try
                        {
                            // Takes the part of the culture name before the first dash: "en-US"
                            // gives "en" and "zh-Hans-CN" gives "zh".
                            lgContent = System.Threading.Thread.CurrentThread.CurrentCulture.Name.Split(new char[] { '-' })[0];
                        }
                        catch
                        {
                            // If reading the culture fails for any reason, English is used.
                            lgContent = "en";
                        }
                    }
                    return lgContent;
                }
                else
                {
                    // With no usable file the code is treated as "auto", so the check below is
                    // always true and the thread culture decides the language.
                    lngType = "auto";
                    if (lngType == "auto")
                    {
                        try
                        {
                            lngType = System.Threading.Thread.CurrentThread.CurrentCulture.Name.Split(new char[] { '-' })[0];
                        }
                        catch
                        {
                            lngType = "en";
                        }
                    }
                    // Caching the culture result means a language.txt written later, for example
                    // by InitLMC on first run, is not read again during this process.
                    lgContent = lngType;
                    return lngType;
                }
            }
            else
            {
                // The cached path does no file or culture work at all, so the indexers' per-read
                // refresh costs only this comparison and return.
                return lgContent;
            }
        }
    }
}
