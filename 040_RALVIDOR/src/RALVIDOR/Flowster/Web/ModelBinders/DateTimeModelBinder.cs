/*
 * Binds DateTime values from the request with invariant-culture parsing, and records a model error
 * when the text cannot be parsed. No format string is passed, so any layout the invariant culture
 * accepts, such as ISO-style text, parses, whatever layout the error message names.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using System;
using System.Globalization;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.Web.ModelBinders
{
    public class DateTimeModelBinder : IModelBinder
    {
        public Task BindModelAsync(ModelBindingContext bindingContext)
        {
            if (bindingContext == null)
                throw new ArgumentNullException(nameof(bindingContext));

            var modelName = bindingContext.ModelName;
            var valueProviderResult = bindingContext.ValueProvider.GetValue(modelName);

            // With no submitted value the result stays unset, so binding fails without an error
            // and the property keeps its default.
            if (valueProviderResult == ValueProviderResult.None)
                return Task.CompletedTask;

            // The raw value is stored in ModelState so it can be shown again next to a validation
            // error.
            bindingContext.ModelState.SetModelValue(modelName, valueProviderResult);

            var dateToParse = valueProviderResult.FirstValue;

            if (!DateTime.TryParse(dateToParse, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime value))
            {
                bindingContext.ModelState.TryAddModelError(bindingContext.ModelName, "DateTime should be in format 'dd.MM.yyyy HH:mm:ss'");
                return Task.CompletedTask;
            }

            bindingContext.Result = ModelBindingResult.Success(value);

            return Task.CompletedTask;
        }
    }
}
