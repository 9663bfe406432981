using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.Linq;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Helpers
{
    public static class TemplateHelper
    {
        /// <summary>
        /// Folder path inside the repository with all email templates
        /// </summary>
        public const string FolderPath = "EmailTemplates/";

        /// <summary>
        /// Retreives the base template html from the folder.
        /// Remarks
        /// There are two possible codes that regarter languages: En, Pt
        /// </summary>
        /// <param name="language">Language needed for the email</param>
        /// <returns></returns>
        public static string GetBaseTemplate(string language)
        {
            // Templates are read from the EmailTemplates folder next to the executing assembly,
            // not from the working directory.
            var assemblyPath = new System.IO.DirectoryInfo(Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath)).FullName;


            // Language is lower-cased for the file name: "En" reads base_template_en.html. A
            // missing file throws from File.ReadAllText.
            return File.ReadAllText($"{assemblyPath}/{FolderPath}base_template_{language.ToLowerInvariant()}.html");
        }

        /// <summary>
        /// Specific E-mail template to load some specific E-mail form.
        /// Remarks:
        /// There are two possible codes that regarter languages: En, Pt
        /// </summary>
        /// <param name="type">Possible are:invitation, register, reset</param>
        /// <param name="language">Language</param>
        /// <returns></returns>
        public static string GetEmailTemplate(string type, string language)
        {
            var assemblyPath = new System.IO.DirectoryInfo(Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath)).FullName;

            // Example: type "reset", language "Pt" reads base_template_pt.html and
            // pt/reset_pt.html.
            string baseTemp = File.ReadAllText($"{assemblyPath}/{FolderPath}base_template_{language.ToLowerInvariant()}.html");

            string bodyTemp = File.ReadAllText($"{assemblyPath}/{FolderPath}{language.ToLowerInvariant()}/{type}_{language.ToLowerInvariant()}.html");

            // The body replaces every "{template}" marker in the base.
            var returnedEmaiLoauded = baseTemp.Replace("{template}", bodyTemp);

            return returnedEmaiLoauded;

        }

        /// <summary>
        /// Replaces possible keys {m_Url} or {header_title} with sent values in the target method
        /// </summary>
        /// <param name="template">Template be</param>
        /// <param name="wildcards"></param>
        /// <returns></returns>
        public static string ReplaceWildcard(string template, List<(string Key, string Value)> wildcards)
        {

            // Each key is wrapped in braces: "m_Url" replaces "{m_Url}". Wildcards run in list
            // order, so a value that contains a later key's placeholder is also replaced. A null
            // value removes the placeholder.
            var templateWord = template;
            foreach (var wc in wildcards)
            {
                templateWord = templateWord.Replace($"{{{wc.Key}}}", wc.Value);
            }

            return templateWord;
        }


    }
}
