/*
 * Script languages for default values, implicitly Powershell 0 through Python 5.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public enum ParameterDefaultValueScriptType
    {
        Powershell,
        SSH,
        WMI,
        SQL,
        JavaScript,
        Python
    }
}
