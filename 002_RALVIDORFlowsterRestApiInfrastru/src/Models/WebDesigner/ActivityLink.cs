/*
 * Pairs a display name with a link string for an activity.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.WebDesigner
{
    public class ActivityLink
    {
        public string Name { get; set; }
        public string Link { get; set; }
    }
}
