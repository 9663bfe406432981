/*
 * Attribute that carries an editor direction as a plain string, stored in ParamEditorDirection.
 */
using System;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.Attributes {
    public class EditorDirectionAttribute : System.Attribute {
        public string ParamEditorDirection { get; set; }
        public EditorDirectionAttribute(string editorDirection) {
            this.ParamEditorDirection = editorDirection;
        }
    }
}
