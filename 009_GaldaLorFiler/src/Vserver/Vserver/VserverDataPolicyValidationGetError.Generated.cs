/*
 * Maps the vserver-data-policy-validation-get-error request, which sends one expression string. It
 * is bound to a result type that declares no members in this file.
 */
#pragma warning disable 1591

namespace GaldaLor.Filer.Vserver.Vserver
{
    using System = global::System;
    using GaldaLor;
	
	
    [System.Xml.Serialization.XmlRoot("vserver-data-policy-validation-get-error")]
    public partial class VserverDataPolicyValidationGetError : NaApi<VserverDataPolicyValidationGetErrorResult>
    {
        /// <summary>
        /// The expression is sent unchanged; a null value leaves the expression element out of the
        /// request.
        /// </summary>
        private string ExpressionField;
        [System.Xml.Serialization.XmlElement("expression")]
        public string Expression
        {
            get
            {
                return this.ExpressionField;
            }
            set
            {
                this.ExpressionField = value;
            }
        }
	}
    
    ///<summary>
    ///  The result of executing vserver-data-policy-validation-get-error
    ///</summary>
    [System.Xml.Serialization.XmlRoot("results")]
    public partial class VserverDataPolicyValidationGetErrorResult : GaldaLor.ApiResult
    {
    }
}

#pragma warning restore 1591
