/*
 * Empty marker attribute. Without AttributeUsage it may be placed on any target.
 */
using System;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.CustomAttributes
{
    public class SwaggerIgnoreAttribute : Attribute
    {
    }
}
