/*
 * Request for file-directory-security-ntfs-sacl-get-iter, serialized under that root name and
 * typed to FileDirectorySecurityNtfsSaclGetIterResult through NaApi. One type,
 * FileDirectorySecurityNtfsSacl, fills two roles: Query as the query element and DesiredAttributes
 * as the desired-attributes element. MaxRecords and Tag go out beside them as plain elements.
 */
namespace GaldaLor.Filer.Vserver.FileDirectorySecurity;
using System = global::System;

using global::System.Xml.Serialization;
using global::GaldaLor;

[XmlRoot("file-directory-security-ntfs-sacl-get-iter")]
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier
public partial class FileDirectorySecurityNtfsSaclGetIter : NaApi<FileDirectorySecurityNtfsSaclGetIterResult>
{
    private FileDirectorySecurityNtfsSacl DesiredAttributesField;
    private global::System.Nullable<global::System.Int64> MaxRecordsField;
    /// <summary>
    /// XmlSerializer writes max-records only while this flag is true. The MaxRecords setter raises
    /// it, so assigning even null marks the field as specified.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
    private FileDirectorySecurityNtfsSacl QueryField;
    private global::System.String TagField;
    [XmlElement("desired-attributes")]
    public FileDirectorySecurityNtfsSacl DesiredAttributes
    {
        get
        {
            return this.DesiredAttributesField;
        }
        set
        {
            this.DesiredAttributesField = value;
        }
    }

    [XmlElement("max-records")]
    public System.Nullable<System.Int64> MaxRecords
    {
        get
        {
            return this.MaxRecordsField;
        }
        set
        {
            this.MaxRecordsField = value;
            this.MaxRecordsSpecified = true;
        }
    }

    [XmlElement("query")]
    public FileDirectorySecurityNtfsSacl Query
    {
        get
        {
            return this.QueryField;
        }
        set
        {
            this.QueryField = value;
        }
    }

    [XmlElement("tag")]
    public System.String Tag
    {
        get
        {
            return this.TagField;
        }
        set
        {
            this.TagField = value;
        }
    }
}
