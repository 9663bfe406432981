namespace RALVIDOR.Flowster.Web.Models.Administrator
{
    /// <summary>
    /// The script kinds a parameter's data source is tested with in the parameter editor (compared
    /// lower-case with the type the page posts).
    /// </summary>
    public enum AdministrationParameterType
    {
        SQL,
        PowerShell,
        WMI,
        SSH,
        JavaScript,
        Python
    }
}
