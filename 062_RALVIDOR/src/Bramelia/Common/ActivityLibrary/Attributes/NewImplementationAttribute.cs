/*
 * Attribute holding a single boolean flag, IsNewImplementation, taken from its only constructor
 * argument and writable later.
 */
using System;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.Attributes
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
