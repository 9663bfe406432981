/*
 * A notification as sent to views, with Type held as a plain integer instead of the
 * NotificationType enum.
 */
using RALVIDOR.Flowster.Web.Infrastructure.Models;

namespace RALVIDOR.Flowster.Web.Infrastructure.ViewModels
{
    public class NotificationVM
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int Type { get; set; }
    }
}
