/*
 * Request with no parameters that asks for the storage system's FC node name, which comes back in
 * FcpNodeGetNameResult.
 */
namespace GaldaLor.Filer.Fcp
{
    using GaldaLor;
    using global::System.Xml.Serialization;

    [XmlRoot("fcp-node-get-name")]
    public class FcpNodeGetName : NaApi<FcpNodeGetNameResult>
    {
        #region Fields

        #endregion

        #region API methods


        #endregion
    }
}
