/*
 * Attribute that carries the CutomEditorName string, set through the constructor or the setter.
 */
using System;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.Attributes {
    public class CustomEditorAttribute : Attribute {
        public string CutomEditorName { get; set; }
        public CustomEditorAttribute(string cutomEditorName) {
            this.CutomEditorName = cutomEditorName;
        }
    }
}
