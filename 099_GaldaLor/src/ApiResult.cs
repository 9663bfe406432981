using System;
using System.Xml.Serialization;

namespace GaldaLor
{
    /// <summary>
    /// Base of every API reply (the results element). The status attribute is "passed" or
    /// "failed"; a failed reply carries the reason and errno attributes.
    /// </summary>
    public abstract class ApiResult
    {
        [XmlAttribute("status")]
        public string APIStatus { get; set; }

        [XmlAttribute("reason")]
        public string APIReason { get; set; }

        [XmlAttribute("errno")]
        public string APIErrno { get; set; }

        /// <summary>
        /// Builds the exception NaApi.Invoke throws for a reply whose status is not "passed".
        /// </summary>
        public static NaException CreateErrnoException(ApiResult result)
        {
            return new NaException(string.Format("API failed with status {0}, errno {1}: {2}", result.APIStatus, result.APIErrno, result.APIReason));
        }
    }
}
