namespace RALVIDOR.Flowster.RestApi.Infrastructure.Enums
{
    /// <summary>
    /// The data source a parameter's editor shows after a save (the number the save actions return
    /// to the edit-parameters page; Unknown when the save failed).
    /// </summary>
    public enum DataSourceDropDownType
    {
        Unknown,
        Static,
        Powershell,
        Database,
        ActiveDirectory,
        WMI,
        SSH,
        JavaScript,
        Python,
        FileBrowser
    }
}
