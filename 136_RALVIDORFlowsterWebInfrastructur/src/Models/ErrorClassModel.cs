/*
 * Error shape that FlowsterException.GetError reads from a JSON message.
 */
namespace RALVIDOR.Flowster.Web.Infrastructure.Models
{
    public class ErrorClassModel
    {
        public string Statuscode { get; set; }
        public string Message { get; set; }
        public string Description { get; set; }
    }
}
