/*
 * Selects which HTTP verb HttpClientService.Call sends.
 */
namespace RALVIDOR.Flowster.HttpClientManagementService
{
    public enum HttpClientMethodEnum
    {
        GET = 0,
        POST = 1,
        PUT = 2,
        DELETE = 3
    }
}
