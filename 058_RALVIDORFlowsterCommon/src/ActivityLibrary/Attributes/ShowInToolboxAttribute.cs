/*
 * Attribute that carries a single Show flag, set by its constructor.
 */
using System;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.Attributes {
    public class ShowInToolboxAttribute : Attribute {
        public bool Show { get; set; }
        public ShowInToolboxAttribute(bool show) {
            this.Show = show;
        }
    }
}
