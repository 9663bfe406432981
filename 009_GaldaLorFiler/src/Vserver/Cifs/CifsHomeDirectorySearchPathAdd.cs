using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Cifs {
    /// <summary>
    ///
    /// Add a directory or a directory path to the home directory search path. Strings starting with either a forward slash or a back slash are treated as absolute paths, and strings not starting with either of the two are considered to be offsets from user's home directory.
    /// </summary>
[XmlRoot("cifs-home-directory-search-path-add")]
    public class CifsHomeDirectorySearchPathAdd : NaApi<CifsHomeDirectorySearchPathAddResult> {
    /// <summary>
    /// Required property.
    /// <br/>
    /// Add a directory or a directory path to the home directory search path. Strings starting with either a forward slash or a back slash are treated as absolute paths, and strings not starting with either of the two are considered to be offsets from user's home directory.

    /// </summary>
        [XmlElement("path")]
        public string Path { get; set; }

    }

    /// <summary>
    /// Result for the <see cref="CifsHomeDirectorySearchPathAdd"/> API.
/// </summary>
/// <seealso cref="CifsHomeDirectorySearchPathAdd"/>
    [XmlRoot("results")]
    public class CifsHomeDirectorySearchPathAddResult : ApiResult {
    }
}
