/*
 * Code-behind for the WPF designer of SSHscriptExec; the constructor calls InitializeComponent,
 * which loads the designer's XAML visuals.
 */
#region Using Directives
using System.Activities.Presentation;
using System.Windows.Controls;
using System.Windows;
using System.Activities.Presentation.PropertyEditing;
using System.Windows.Markup;
using System.Activities.Presentation.Model;

using RALVIDOR.Flowster.Common.ActivityLibrary;



#endregion

namespace RALVIDOR.Flowster.ActivityLibrary.SSH.Designers
{
    public partial class SSHscriptExecDesigner : System.Activities.Presentation.ActivityDesigner
    {
        public SSHscriptExecDesigner()
        {
            InitializeComponent();
        }
    }
}
