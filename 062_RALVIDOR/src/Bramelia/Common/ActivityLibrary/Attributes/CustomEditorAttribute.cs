/*
 * Attribute holding one editor name string in CutomEditorName, set by its constructor and writable
 * later.
 */
using System;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.Attributes
{
    public class CustomEditorAttribute : Attribute
    {
        public string CutomEditorName { get; set; }

        public CustomEditorAttribute(string cutomEditorName)
        {
            CutomEditorName = cutomEditorName;
        }
    }
}
