using System;
using System.ComponentModel;
using System.Linq;

namespace RALVIDOR.Flowster.Web.Helper
{
    /// <summary>
    /// The [Description] text of an enum member (the resource key of a result the REST API
    /// returns), or the member's name when it has none.
    /// </summary>
    public static class EnumExtensions
    {
        public static string GetDescription(this Enum value)
        {
            var member = value.GetType().GetField(value.ToString());
            var description = member?.GetCustomAttributes(typeof(DescriptionAttribute), false).OfType<DescriptionAttribute>().FirstOrDefault();
            return description?.Description ?? value.ToString();
        }
    }
}
