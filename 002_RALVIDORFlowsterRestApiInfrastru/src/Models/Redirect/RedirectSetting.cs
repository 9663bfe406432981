/*
 * Pairs a RedirectLocation with an optional category id, null when absent.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Redirect
{
    public class RedirectSetting
    {
        public RedirectLocation Location { get; set; }
        public int? CategoryId { get; set; }
    }
}
