/*
 * Declares IIS version identifiers and the operations an IIS helper provides to check, create,
 * delete and rebind application pools and sites.
 */
namespace RALVIDOR.Flowster.Administrator
{
  public enum IISVersionEnum
  {
    Unknown = 0,
    /// <summary>
    /// Values match the major IIS version number, and 0 marks an undetected version.
    /// </summary>
    v6 = 6,
    v7 = 7
  }

  internal interface IUtils
  {
    bool CheckForAppPool(string appPoolName);

    bool CheckForSite(string siteName);

    void CreateAppPool(string appPoolName, string password);

    int CreateSite(string siteName, string portNumber, string appPoolName, string physicalPath);

    void DeleteAppPool(string appPoolName);

    void DeleteSite(string siteName, string sitePath);

    string GetSitePort(string siteName);

    void ChangeSiteBindingInformation(string siteName, string portNumber);
  }
}
