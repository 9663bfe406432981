namespace GaldaLor.Filer.Qtree
{
    using global::System.Xml.Serialization;
 

    /// <summary>
    ///Retrieve the list of qtrees in a user-specified volume.
    /// <para>Element List: <list type="bullet">
    /// <item>QtreeInfo[] qtrees</item>
    /// </list></para>
    /// </summary>
    
    [XmlRoot("results")]
    public partial class QtreeListResult: ApiResult
    {
        private QtreeInfo[] QtreesField;
        /// <summary>
        ///List of qtrees.
        ///</summary>
        
        [XmlArray("qtrees")]
        [XmlArrayItem("qtree-info")]
        public QtreeInfo[] Qtrees
        {
            // Each entry is read from a qtree-info child of qtrees. Expect null when no qtrees
            // element came back.
            get { return QtreesField; }
            set { QtreesField = value; }
        }
    }
}
