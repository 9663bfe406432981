using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Newtonsoft.Json;

namespace RALVIDOR.Flowster.Web.Helpers.Attributes
{
    /// <summary>
    /// Before the action runs, adds to its ModelState the errors a previous request left in
    /// TempData["ModelState"] (field name to error messages, as JSON).
    /// </summary>
    public class RestoreModelStateAttribute : ActionFilterAttribute
    {
        public const string Key = "ModelState";

        public override void OnActionExecuting(ActionExecutingContext context)
        {
            if (context.Controller is Controller controller && controller.TempData[Key] is string serialized)
            {
                var errors = JsonConvert.DeserializeObject<Dictionary<string, List<string>>>(serialized);
                foreach (var entry in errors)
                    foreach (var error in entry.Value)
                        context.ModelState.AddModelError(entry.Key, error);
            }
            base.OnActionExecuting(context);
        }
    }
}
