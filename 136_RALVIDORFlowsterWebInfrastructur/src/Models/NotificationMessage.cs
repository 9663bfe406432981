/*
 * A notification with an id, name, description and kind.
 */
namespace RALVIDOR.Flowster.Web.Infrastructure.Models
{
    public class NotificationMessage
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public NotificationType Type { get; set; }
    }

    /// <summary>
    /// No explicit values are given, so Error is 0, Warning is 1 and Info is 2.
    /// </summary>
    public enum NotificationType
    {
        Error,
        Warning,
        Info
    }
}
