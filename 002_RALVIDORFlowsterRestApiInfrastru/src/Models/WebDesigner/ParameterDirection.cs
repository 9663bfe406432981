/*
 * Parameter direction with In as 1 and Out as 2; 0 has no name.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.WebDesigner
{
    public enum ParameterDirection
    {
        In = 1,
        Out = 2
    }
}
