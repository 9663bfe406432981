namespace GaldaLor.Filer.Net
{
    using global::System.Xml.Serialization;
 

    /// <summary>
    ///Create a vlan interface.
    ///<para>This API requires that the system already have VLANs enabled, and is subject
    ///to other restrictions such as available VLAN devices.</para>
    /// <para>Element List: </para>
    /// </summary>
    
    [XmlRoot("results")]
    public  class NetVlanCreateResult: ApiResult
    {
    }
}
