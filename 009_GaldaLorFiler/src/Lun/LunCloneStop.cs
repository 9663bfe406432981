namespace GaldaLor.Filer.Lun
{
    using global::System.Xml.Serialization;
 

    /// <summary>
    ///Stop the background clone operations on which a LUN is dependent. A LUN
    ///      is a file, but is a special file called a stream, which consists of
    ///podic blocks of data.
    ///Each block of a stream must be located within a disk block, called
    ///a stream block. If a stream block found an existing block to which a LUN
    ///depends Data ONTAP will continue to branch-off blocks into separate
    ///blocks.
    ///When Data ONTAP finishes the re-location process, the special link
    ///between the blocks is removed. This API stops the optimization process
    ///without adverse effects.
    ///</summary>
    
    [XmlRoot("lun-clone-stop")]
    public partial class LunCloneStop: NaApi<LunCloneStopResult>
    {
        private string PathField;
        /// <summary>
        ///The stream path on which to operate.
        ///</summary>
        
        [XmlElement("path")]
        public string Path
        {
            // Path names the LUN stream whose background clone work is stopped. The result has no
            // elements, so success is all the response conveys.
            get { return PathField; }
            set { PathField = value; }
        }
    }
}
