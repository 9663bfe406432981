namespace GaldaLor.Filer.Nfs
{
    using global::System.Xml.Serialization;
 

    /// <summary>
    ///Modify an NFS export rule
    /// <para>Element List: </para>
    /// </summary>
    
    [XmlRoot("results")]
    public  class NfsExportfsModifyRule2Result: ApiResult
    {
    }
}
