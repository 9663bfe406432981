/*
 * Attribute that carries an editor name string, stored in ParamEditorName when constructed.
 */
using System;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.Attributes {
    public class EditorNameAttribute : System.Attribute {
        public string ParamEditorName { get; set; }
        public EditorNameAttribute(string editorName) {
            this.ParamEditorName = editorName;
        }
    }
}
