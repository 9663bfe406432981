/*
 * Data record, serialized as fpolicy-scope-config, that lists the shares, export policies, volumes
 * and file extensions for a named policy on a vserver, each as a paired include and exclude list.
 * Every list uses the same XmlArray layout with string items, and only the directory-extension
 * check carries a Specified flag. It derives from NaSerializable rather than NaApi, so it has no
 * paired result type of its own.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Linq.Expressions;


namespace GaldaLor.Filer.Vserver.Fpolicy {
    [XmlRoot("fpolicy-scope-config")]
    public class FpolicyScopeConfig: NaSerializable {
        /// <summary>
        /// The only flagged member in this record; it is written only after assignment, while the
        /// lists and strings are governed by whether they are null.
        /// </summary>
        private Nullable<bool> _checkExtensionsOnDirectories;
        [XmlElement("check-extensions-on-directories")]
        public Nullable<bool> CheckExtensionsOnDirectories { get { return _checkExtensionsOnDirectories; } set { _checkExtensionsOnDirectories = value; CheckExtensionsOnDirectoriesSpecified = true; } } public bool CheckExtensionsOnDirectoriesSpecified = false;

        /// <summary>
        /// Each list is written as its wrapper element with one string child per entry; for
        /// instance, two policies give export-policies-to-exclude containing two string elements. A
        /// null array omits the wrapper entirely, while an empty array writes it with no children.
        /// </summary>
        [XmlArrayItem("string", Type = typeof (string))]
        [XmlArray("export-policies-to-exclude")]
        public string[] ExportPoliciesToExclude { get; set; }

        [XmlArrayItem("string", Type = typeof (string))]
        [XmlArray("export-policies-to-include")]
        public string[] ExportPoliciesToInclude { get; set; }

        [XmlArrayItem("string", Type = typeof (string))]
        [XmlArray("file-extensions-to-exclude")]
        public string[] FileExtensionsToExclude { get; set; }

        [XmlArrayItem("string", Type = typeof (string))]
        [XmlArray("file-extensions-to-include")]
        public string[] FileExtensionsToInclude { get; set; }

        [XmlElement("policy-name")]
        public string PolicyName { get; set; }

        [XmlArrayItem("string", Type = typeof (string))]
        [XmlArray("shares-to-exclude")]
        public string[] SharesToExclude { get; set; }

        [XmlArrayItem("string", Type = typeof (string))]
        [XmlArray("shares-to-include")]
        public string[] SharesToInclude { get; set; }

        [XmlArrayItem("string", Type = typeof (string))]
        [XmlArray("volumes-to-exclude")]
        public string[] VolumesToExclude { get; set; }

        [XmlArrayItem("string", Type = typeof (string))]
        [XmlArray("volumes-to-include")]
        public string[] VolumesToInclude { get; set; }

        [XmlElement("vserver")]
        public string Vserver { get; set; }
    }
}
