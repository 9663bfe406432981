/*
 * Attribute that carries a designer name string, set through the constructor or the setter.
 */
using System;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.Attributes {
    public class CustomDesignerAttribute : System.Attribute {
        public string DesignName { get; set; }
        public CustomDesignerAttribute(string designName) {
            this.DesignName = designName;
        }
    }
}
