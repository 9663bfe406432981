/*
 * Attribute that carries a description string; the constructor sets it, and the public setter lets
 * it be changed afterwards.
 */
using System;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.Attributes
{
    /// <summary>
    /// Custom description attribute
    /// </summary>
    public class CustomDescriptionAttribute: Attribute
    {
        public CustomDescriptionAttribute(string description)
        {
            this.Description = description;
        }

        public string Description { get; set; }


    }
}
