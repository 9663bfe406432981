/*
 * A node of the directory picker tree whose Id, Text and Icon are derived from its other fields on
 * each read.
 */
using System;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.Web.Models.ScriptTreeModels.ADPicker
{
    public class ADPickerObjectNode
    {
        string customText = "";
        public JSAttribute State;

        /// <summary>
        /// Joins Type and ObjectId with an underscore: for example, Type "container" and ObjectId
        /// "42" give "container_42".
        /// </summary>
        public string Id { get { return Type + "_" + ObjectId; } }
        public string ObjectId { get; set; }             
        public string Name { get; set; }
        public string Description { get; set; }
        public string Type { get; set; }
        public string EntryRoot { get; set; }
        public string Path { get; set; }   
        public string Text
        {
            get
            {             
                    // Without custom text, shows the first comma-separated part of
                    // DistinguishedName followed by the type: "OU=Sales,DC=corp,DC=local" with
                    // Type "organizationalUnit" gives "OU=Sales (organizationalUnit)", while a
                    // null DistinguishedName gives " (organizationalUnit)".
                    if (customText == "")
                        return DistinguishedName?.Split(",")[0] + " (" + Type + ")";
                    else
                        return customText;
            }
            set { customText = value; }
        }
        public string DistinguishedName { get; set; }
        public string DisplayName { get; set; }
                
        public string Icon
        {
            get
            {
                // Type is lowercased, so the matches ignore case; a node with custom Text gets the
                // square icon unless its type matched first.
                string type = Type?.ToLower();
                if (type == "domaindns")
                    return "fa fa-cubes";
                else if (type == "organizationalunit")
                    return "fa fa-globe";
                else if (type == "container")
                    return "fa fa-cube";
                else if (customText != "")
                    return "fa fa-square-o";
                else
                    return "fa fa-user";
            }

        }
        public List<ADPickerObjectNode> Children { get; set; }
    }
}
