/*
 * Holds an error's Message and Description as two settable strings, nothing more.
 */
namespace Web.Controllers
{
    public class ErrorVM
    {
        public string Message { set; get; }
        public string Description  { set; get; }
    }
}
