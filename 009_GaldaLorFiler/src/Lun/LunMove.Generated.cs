/*
 * Maps the lun-move request, which carries the current LUN path and the new path as two separate
 * strings. It is bound to LunMoveResult, which has no members of its own here.
 */
#pragma warning disable 1591

namespace GaldaLor.Filer.Lun
{
    using System = global::System;
    using GaldaLor;
	
	
    [System.Xml.Serialization.XmlRoot("lun-move")]
    public partial class LunMove : NaApi<LunMoveResult>
    {
        /// <summary>
        /// The two paths are independent strings. This class checks neither that they differ nor
        /// that either one is set.
        /// </summary>
        private string NewPathField;
        private string PathField;
        [System.Xml.Serialization.XmlElement("new-path")]
        public string NewPath
        {
            get
            {
                return this.NewPathField;
            }
            set
            {
                this.NewPathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("path")]
        public string Path
        {
            get
            {
                return this.PathField;
            }
            set
            {
                this.PathField = value;
            }
        }
	}
    
    ///<summary>
    ///  The result of executing lun-move
    ///</summary>
    [System.Xml.Serialization.XmlRoot("results")]
    public partial class LunMoveResult : GaldaLor.ApiResult
    {
    }
}

#pragma warning restore 1591
