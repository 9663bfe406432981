using System;

namespace RALVIDOR.Bramelia.Common.ActivityLibrary.Attributes
{
    public class NewImplementationAttribute : Attribute
    {
        public bool IsNewImplementation { get; set; }

        public NewImplementationAttribute(bool isNewImplementation)
        {
            IsNewImplementation = isNewImplementation;
        }
    }
}
