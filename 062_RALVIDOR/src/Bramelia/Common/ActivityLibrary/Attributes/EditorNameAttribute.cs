using System;

namespace RALVIDOR.Bramelia.Common.ActivityLibrary.Attributes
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
