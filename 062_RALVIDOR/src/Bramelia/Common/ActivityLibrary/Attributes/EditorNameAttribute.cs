/*
 * Attribute holding one editor name string in ParamEditorName, set by its constructor and writable
 * later.
 */
using System;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.Attributes
{
    public class EditorNameAttribute : Attribute
    {
        public string ParamEditorName { get; set; }

        public EditorNameAttribute(string editorName)
        {
            ParamEditorName = editorName;
        }
    }
}
