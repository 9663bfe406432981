/*
 * Builds a cifs-branchcache-set-key request holding one server-secret string, and declares an
 * empty result class for its results reply.
 */
namespace GaldaLor.Filer.Cifs
{
  using System = global::System;
  [System.Xml.Serialization.XmlRootAttribute("cifs-branchcache-set-key")]
  public partial class CifsBranchcacheSetKey : GaldaLor.NaApi<GaldaLor.Filer.Cifs.CifsBranchcacheSetKeyResult>
  {
    /// <summary>
    /// The secret is held as a plain string and written as the element's text. A null value leaves
    /// the element out.
    /// </summary>
    private string ServerSecretField;
    [System.Xml.Serialization.XmlElementAttribute("server-secret")]
    public string ServerSecret
    {
      get
      {
        return this.ServerSecretField;
      }
      set
      {
        this.ServerSecretField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlRootAttribute("results")]
  public class CifsBranchcacheSetKeyResult : GaldaLor.ApiResult
  {
  }
}
