/*
 * Returns the text of the StringValue attribute on an enum member, or the member name when the
 * attribute is absent.
 */
using RALVIDOR.Flowster.CompatibilityService.Models;
using Newtonsoft.Json;
using System;

namespace RALVIDOR.Flowster.CompatibilityService.BL.Helpers
{
    public static class ActivitiesExtensions
    {
        public static string GetStringValue(this Enum enumValue)
        {
            string stringValue = null;
            // Reflects on the field whose name is the value's ToString, so a value that matches no
            // declared member (such as a combination of flags) has no field to read.
            StringValue[] attributes = enumValue.GetType().GetField(enumValue.ToString()).GetCustomAttributes(typeof(StringValue), false) as StringValue[];

            // Only the first StringValue attribute is used.
            if (attributes.Length > 0)
            {
                stringValue = attributes[0].Value;
            }
            else
            {
                stringValue = enumValue.ToString();
            }
            return stringValue;
        }
    }
}
