namespace GaldaLor.Filer.Software {
using global::System.Xml.Serialization;
using GaldaLor;

/// <summary>
/// Extracts metadata information for the package. The package should have been uploaded before
/// using this API. If both &lt;code&gt;package-location&lt;&sol;code&gt; and
/// &lt;code&gt;package-name&lt;&sol;code&gt; are specified after the upload of the package then the values
/// of the fields generated from the upload are overridden. If either &lt;code&gt;package-location&lt;&sol;code&gt;
/// or &lt;code&gt;package-name&lt;&sol;code&gt; or both are not provided after the upload then the field values
/// will be generated with default values as &lt;code&gt;&quot;&quot;&lt;&sol;code&gt;. This API requires the
/// authentication of the user.
/// </summary>
[XmlRoot("software-extract-metadata")]
public class SoftwareExtractMetadata: NaApi<SoftwareExtractMetadataResult> {
    /// <summary>
    /// The name of the file in package location for the uploaded software package.
    /// </summary>
  [XmlElement("package-location")]
    public string PackageLocation { get; set; }

    /// <summary>
    /// The short unique name of the uploaded software package.
    /// </summary>
  [XmlElement("package-name")]
    public string PackageName { get; set; }
}

/// <summary>Result returned by ONTAPI API call software-extract-metadata.</summary>
[XmlRoot("results")]
public class SoftwareExtractMetadataResult: ApiResult {
    /// <summary>Contains the metadata.</summary>
  [XmlArray("npm-metadata")]
  [XmlArrayItem("npm-meta-elem-info")]
    public NpmMetaElemInfo[] NpmMetadata { get; set; }
} }
