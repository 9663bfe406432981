using System;

namespace RALVIDOR.Bramelia.Common.ActivityLibrary.Attributes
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
