/*
 * Attribute that carries a single Show flag, set by its constructor.
 */
using System;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.Attributes {
    public class ShowDropDownAttribute : Attribute {
        public bool Show { get; set; }
        public ShowDropDownAttribute(bool show) {
            this.Show = show;
        }
    }
}
