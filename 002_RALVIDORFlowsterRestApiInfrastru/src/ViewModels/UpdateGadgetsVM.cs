/*
 * Empty and internal, so it holds no data and is visible only inside its assembly.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    class UpdateGadgetsVM
    {
    }
}
