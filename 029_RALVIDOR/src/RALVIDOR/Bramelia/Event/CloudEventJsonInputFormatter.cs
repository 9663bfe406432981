using CloudNative.CloudEvents;
using CloudNative.CloudEvents.AspNetCore;

using Microsoft.AspNetCore.Mvc.Formatters;
using Microsoft.Net.Http.Headers;

using System;
using System.Text;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.Event
{
    /// <summary>
    /// Binds a [FromBody] CloudEvent (structured or binary mode) with the given event formatter.
    /// </summary>
    public class CloudEventJsonInputFormatter : TextInputFormatter
    {
        private readonly CloudEventFormatter _formatter;

        public CloudEventJsonInputFormatter(CloudEventFormatter formatter)
        {
            _formatter = formatter;
            SupportedMediaTypes.Add(MediaTypeHeaderValue.Parse("application/json"));
            SupportedMediaTypes.Add(MediaTypeHeaderValue.Parse("application/cloudevents+json"));
            SupportedEncodings.Add(Encoding.UTF8);
            SupportedEncodings.Add(Encoding.Unicode);
        }

        public override async Task<InputFormatterResult> ReadRequestBodyAsync(InputFormatterContext context, Encoding encoding)
        {
            try
            {
                var cloudEvent = await context.HttpContext.Request.ToCloudEventAsync(_formatter);
                return await InputFormatterResult.SuccessAsync(cloudEvent);
            }
            catch (Exception ex)
            {
                context.ModelState.AddModelError(context.ModelName, ex.Message);
                return await InputFormatterResult.FailureAsync();
            }
        }

        protected override bool CanReadType(Type type)
            => type == typeof(CloudEvent) && base.CanReadType(type);
    }
}
