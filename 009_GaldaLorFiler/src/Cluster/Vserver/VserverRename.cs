namespace GaldaLor.Filer.Cluster.Vserver
{
    /// <summary>
    ///<para>Rename VServer</para>
    ///</summary>
    [global::System.Xml.Serialization.XmlRootAttribute("vserver-rename")]
    public partial class VserverRename : NaApi<VserverRenameResult>
    {
        private string NewNameField;
        private string VserverNameField;
        /// <summary>
        ///<para>New VServer name.</para>
        ///<para>Properties: string, required</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("new-name")]
        public string NewName
        {
            // Both NewName and VserverName are required by the server, but nothing in this class
            // checks them. A null one is simply left out of the request.
            get
            {
                return this.NewNameField;
            }
            set
            {
                this.NewNameField = value;
            }
        }

        /// <summary>
        ///<para>The VServer name to be renamed.</para>
        ///<para>Properties: string, required</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("vserver-name")]
        public string VserverName
        {
            get
            {
                // Names the existing Vserver; NewName is what it becomes.
                return this.VserverNameField;
            }
            set
            {
                this.VserverNameField = value;
            }
        }
    }

    /// <summary>
    ///<para></para>
    ///</summary>
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public class VserverRenameResult : ApiResult
    {
    }
}
