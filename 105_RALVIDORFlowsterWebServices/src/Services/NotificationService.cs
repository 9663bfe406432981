using RALVIDOR.Flowster.Web.Infrastructure.Models;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RALVIDOR.Flowster.Web.Services.Services
{
  /// <summary>
  /// Notification service class for manage notifications for web form
  /// </summary>
  public class NotificationService : INotificationService
  {
    /// <summary>
    /// Messages which is stored in service and which could be removed after reading
    /// </summary>
    protected List<NotificationMessage> Messages;

    /// <summary>
    /// Constructor
    /// </summary>
    public NotificationService()
    {
      // Starts empty, so reading before any error is added returns an empty array.
      Messages = new List<NotificationMessage>();
    }

    /// <summary> 
    /// Add error notification with message and description to messages collection
    /// </summary>
    /// <param name="message">Message</param>
    /// <param name="description">Description of the message</param>
    public void AddErrorNotification(string message, string description)
    {
      // Each call gets a fresh Guid Id, so adding the same message and description twice keeps two
      // separate entries rather than merging them.
      Messages.Add(new NotificationMessage()
      {
        Id = Guid.NewGuid().ToString(),
        Name = message,
        Description = description,
        Type = NotificationType.Error
      });
    }

    /// <summary>
    /// Read all messages in array from base and then clear collection
    /// </summary>
    /// <returns>Returns all messages for webform</returns>
    public IEnumerable<NotificationMessage> ReadAllMessages()
    {
      // Copy before clearing: returning the list itself would hand back a collection emptied on
      // the next line. Each message is returned by one read only.
      var result = Messages.ToArray();
      Messages.Clear();
      return result;
    }

    /// <summary> 
    /// Used for clear current collection of notifications for webform. 
    /// </summary>
    public void RemoveAll() => Messages.Clear();
  }
}
