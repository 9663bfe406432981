/*
 * Attribute holding one of four script kinds; the enum fixes their numbers at 0 to 3, so stored
 * numeric values keep their meaning.
 */
using System;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.Attributes
{
    public class ScriptTypeAttribute : Attribute
    {
        public enum ScriptTypes
        {
            Powershell = 0,
            SSH = 1,
            Cmd = 2,
            Empty = 3
        }

        public ScriptTypeAttribute(ScriptTypes type)
        {
            ScriptType = type;
        }

        public ScriptTypes ScriptType { get; set; }
    }
}
