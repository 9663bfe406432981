/*
 * HTTP methods numbered 0 to 3, in the order GET, POST, DELETE, PUT.
 */
namespace RALVIDOR.Flowster.Web.Infrastructure.Enums
{
    public enum MethodEnum
    {
        GET = 0,
        POST = 1,
        DELETE = 2,
        PUT = 3
    }
}
