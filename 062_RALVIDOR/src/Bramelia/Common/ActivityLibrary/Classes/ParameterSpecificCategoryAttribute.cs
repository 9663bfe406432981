/*
 * Category attribute with an empty category name whose localization step returns the given text
 * unchanged, so no resource lookup happens.
 */
using System;
using System.ComponentModel;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.Classes
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    public sealed class ParameterSpecificCategoryAttribute : CategoryAttribute
    {
        public ParameterSpecificCategoryAttribute() : base("")
        {
        }

        protected override string GetLocalizedString(string value)
        {
            return value;
        }
    }
}
