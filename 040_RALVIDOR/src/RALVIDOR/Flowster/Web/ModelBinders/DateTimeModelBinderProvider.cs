/*
 * Supplies DateTimeModelBinder for DateTime and nullable DateTime properties. Returning null for
 * any other type lets the next registered provider handle it.
 */
using Microsoft.AspNetCore.Mvc.ModelBinding;
using System;

namespace RALVIDOR.Flowster.Web.ModelBinders
{
    public class DateTimeModelBinderProvider : IModelBinderProvider
    {
        public IModelBinder GetBinder(ModelBinderProviderContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException(nameof(context));
            }

            if (context.Metadata.ModelType == typeof(DateTime) || context.Metadata.ModelType == typeof(DateTime?))
            {
                return new DateTimeModelBinder();
            }

            return null;
        }
    }
}
