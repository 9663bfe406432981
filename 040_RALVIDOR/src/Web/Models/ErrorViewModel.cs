/*
 * Carries an optional request id; ShowRequestId is true only when it is non-empty.
 */
namespace Web.Models
{
    public class ErrorViewModel
    {
        public string RequestId { get; set; }

        public bool ShowRequestId => !string.IsNullOrEmpty(RequestId);
    }
}
