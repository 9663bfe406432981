/*
 * Attribute holding one editor direction string in ParamEditorDirection, stored without any check
 * of its text.
 */
using System;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.Attributes
{
    public class EditorDirectionAttribute : Attribute
    {
        public string ParamEditorDirection { get; set; }

        public EditorDirectionAttribute(string editorDirection)
        {
            ParamEditorDirection = editorDirection;
        }
    }
}
