/*
 * Declares a notification store where error messages are added, read back as NotificationMessage
 * items, and removed together.
 */
using RALVIDOR.Flowster.Web.Infrastructure.Models;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.Web.Services.Interfaces
{
    public interface INotificationService
    {
        void AddErrorNotification(string message, string description);
        IEnumerable<NotificationMessage> ReadAllMessages();
        void RemoveAll();
    }
}
