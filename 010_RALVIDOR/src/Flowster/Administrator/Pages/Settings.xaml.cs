/*
 * Declares two enums whose members take implicit values counted from zero in declaration order:
 * four tab members and six column members.
 */
using RALVIDOR.Flowster.Administrator.ExecutionController;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using System.ServiceModel.Discovery;
using Microsoft.Win32;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.ServiceModel.Activities;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.CodeCompletion;
using System.Windows.Threading;
using ICSharpCode.AvalonEdit.Highlighting;
using System.Windows.Media.Effects;
using System.Xml.Schema;
using System.Windows.Media.Animation;
using ICSharpCode.AvalonEdit.Editing;
using System.Xml.Xsl;
using Microsoft.Exchange.WebServices.Data;
using ActiveUp.Net.Mail;
using System.Diagnostics.Eventing.Reader;
using MahApps.Metro;
using Xceed.Wpf.Toolkit;
using System.Windows.Interop;
using Ionic.Zip;
using System.Web;

namespace RALVIDOR.Flowster.Administrator.Pages {
    /// <summary>
    /// Values run 0 to 3; inserting or reordering members shifts them.
    /// </summary>
    public enum PGSETTINGS_TAB {
        TAB_BASICSETTINGS,
        TAB_SECURITY,
        TAB_LICENSE,
        TAB_ENGINES
    }
    /// <summary>
    /// Values run 0 to 5; unlike ReportingSortColumn it has no direction and adds Status and
    /// Details, which that enum cannot sort by.
    /// </summary>
    public enum ExecutedWfColumns
    {
        WorkflowName,
        ExecBy,
        ExecAt,
        Duration,
        Status,
        Details
    }
}
