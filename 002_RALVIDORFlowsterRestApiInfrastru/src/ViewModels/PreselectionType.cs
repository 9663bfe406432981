/*
 * Preselection sources with None as 0, so the values are shifted from
 * ParameterDefaultValueScriptType, where Powershell is 0.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public enum PreselectionType
    {
        None,
        Static,
        Powershell,
        Database,
        ActiveDirectory,
        WMI,
        SSH,
        JavaScript,
        Python
    }
}
