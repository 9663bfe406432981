/*
 * Holds an output script, the name of the variable it is assigned to, and dynamic values.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class JSVarScriptVM
    {
        public string OutputScript { get; set; }
        public string AssignedVarName { get; set; }
        public dynamic Values { get; set; }
    }
}
