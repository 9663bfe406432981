/*
 * Holds one validation error's message, location text, and line and column position.
 */
using System;

namespace RALVIDOR.Flowster.ActivityLibrary.Ansible.ParameterEditors
{
    public class ValidationError
    {
        public String ErrorMessage { get; set; }
        public String LocationInfo { get; set; }
        public int LineNumber { get; set; }
        public int ColumnNumber { get; set; }
    }
}
