using System;

namespace RALVIDOR.Bramelia.Common.ActivityLibrary.Attributes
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
