/*
 * Attribute holding one designer name string, set by its constructor and writable afterwards.
 */
using System;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.Attributes
{
    public class CustomDesignerAttribute : Attribute
    {
        public string DesignName { get; set; }

        public CustomDesignerAttribute(string designName)
        {
            DesignName = designName;
        }
    }

}
