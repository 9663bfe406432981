using System;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.Attributes 
{
    /// <summary>
    /// Custom attribute for Additional Config
    /// </summary>
    public class MoreInfoAttribute : Attribute 
    {
        /// <summary>
        /// Accepts any string, including null; no validation happens here.
        /// </summary>
        public MoreInfoAttribute(string moreInfo)
        {
            this.MoreInfo = moreInfo;
        }

        public string MoreInfo { get; set; }
    }
}
