using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;

using PSStreamObject = global::System.Management.Automation.PSObject;


namespace RALVIDOR.Flowster.ActivityLibrary.psv7.ParameterEditors
{
    /// <summary>Enumerates the different levels of errors.</summary>
    public enum ValidationLevel
    {
        /// <summary>The value is valid (no error).</summary>
        Valid,

        /// <summary>The value is not ideal but it's usable.</summary>
        Warning,

        /// <summary>The value is invalid.</summary>
        Error
    }
}
