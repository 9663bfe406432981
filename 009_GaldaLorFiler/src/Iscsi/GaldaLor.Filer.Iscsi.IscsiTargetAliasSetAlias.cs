/*
 * Defines the request and response pair for the iscsi-target-alias-set-alias call. The request
 * carries a single alias-name string. Its NaApi generic argument names
 * IscsiTargetAliasSetAliasResult, an ApiResult subclass with no members of its own, read from a
 * results root.
 */
namespace GaldaLor.Filer.Iscsi {
    using System = global::System;
    
    
    /// <summary>Request class for iscsi-target-alias-set-alias</summary>
    /// <seealso cref="IscsiTargetAliasSetAliasResult"/>
    [System.Xml.Serialization.XmlRootAttribute("iscsi-target-alias-set-alias")]
    public partial class IscsiTargetAliasSetAlias : GaldaLor.NaApi<GaldaLor.Filer.Iscsi.IscsiTargetAliasSetAliasResult> {
        private string AliasNameField;
        
        /// <summary>
        /// A null AliasName leaves the alias-name element out of the serialized request entirely.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("alias-name")]
        public string AliasName {
            get {
                return this.AliasNameField;
            }
            set {
                this.AliasNameField = value;
            }
        }
        
        /// <summary>
        /// Default constructor
        /// </summary>
        public IscsiTargetAliasSetAlias() {
        }
    }
    
    /* Response class for iscsi-target-alias-set-alias */
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class IscsiTargetAliasSetAliasResult : GaldaLor.ApiResult {
   
        /// <summary>
        /// Default constructor
        /// </summary>
        public IscsiTargetAliasSetAliasResult() {
        }
    }
}
