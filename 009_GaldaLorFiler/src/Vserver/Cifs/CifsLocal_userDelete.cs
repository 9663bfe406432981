namespace GaldaLor.Filer.Vserver.Cifs
{
    using System = global::System;
    /// <summary>
    ///<para>The cifs-local-user-delete API deletes
    ///from the local database the specified local user. User must be
    ///specified in the DOMAIN\USERNAME format.</para>
    ///</summary>
    [System.Xml.Serialization.XmlRootAttribute("cifs-local-user-delete")]
    public partial class CifsLocalUserDelete : NaApi<CifsLocalUserDeleteResult>
    {
        private string UserNameField;
        /// <summary>
        ///<para></para>
        ///<para>Properties: string, required</para>
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("user-name")]
        public string UserName
        {
            get
            {
                return this.UserNameField;
            }
            set
            {
                this.UserNameField = value;
            }
        }
    }

    /// <summary>
    ///<para></para>
    ///</summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class CifsLocalUserDeleteResult : ApiResult
    {
    }
}
