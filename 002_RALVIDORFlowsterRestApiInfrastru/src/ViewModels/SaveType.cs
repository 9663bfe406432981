/*
 * Save targets, implicitly DisplayName 0, Optional 1, Help 2 and Hidden 3.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public enum SaveType
    {
        DisplayName,
        Optional,
        Help,
        Hidden
    }
}
