/*
 * Code-behind for the designer view that ConnectToSQL, DBQuery, DisconnectFromSQL and DemoActivity
 * name in their Designer attribute; it only loads its XAML.
 */
using System.ServiceProcess;
using System.Activities.Presentation;
using System.Activities.Presentation.View;

namespace RALVIDOR.Flowster.ActivityLibrary.CustomActivity.Designers
{
    /// <summary>
    /// Interaction logic for DemoActivityDesigner.xaml
    /// </summary>
    public partial class DemoActivityDesigner
    {
        public DemoActivityDesigner()
        {
            InitializeComponent();
        }
    }
}
