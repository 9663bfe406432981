/*
 * Reads all notification messages from the notification service and turns each one into a
 * NotificationVM. Id, Name and Description are copied, and the Type enum is stored as its integer
 * value. The list is rendered with the "Default" view.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.Web.Infrastructure.Models;
using RALVIDOR.Flowster.Web.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.Web.ViewComponents
{
    /// <summary>
    /// The component is invoked by the name "Notification", not by its class name.
    /// </summary>
    [ViewComponent(Name = "Notification")]
    public class NotificationViewComponent : ViewComponent
    {
        private readonly INotificationService _notificationService;

        public NotificationViewComponent(INotificationService notificationService)
        {
            _notificationService = notificationService;
        }

        public async Task<IViewComponentResult> InvokeAsync()
        {
            IEnumerable<NotificationMessage> messages = _notificationService.ReadAllMessages();

            List<NotificationVM> temp = new List<NotificationVM>();
            foreach (NotificationMessage msg in messages)
            {
                temp.Add(new NotificationVM()
                {
                    Id = msg.Id,
                    Name = msg.Name,
                    Description = msg.Description,
                    Type = (int)msg.Type
                });
            }

            // The view is named explicitly, so the "Default" view is rendered with the mapped
            // list.
            return View("Default", temp);
        }   
    }
}
