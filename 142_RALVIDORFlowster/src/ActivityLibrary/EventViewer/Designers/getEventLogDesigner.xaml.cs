/*
 * Code-behind for the XAML designer view; the constructor only loads the markup through
 * InitializeComponent.
 */
using System.Activities.Presentation.Metadata;
using System.Windows;

namespace RALVIDOR.Flowster.ActivityLibrary.EventViewer.Designers
{
    public partial class getEventLogDesigner
    {
        public getEventLogDesigner()
        {
            InitializeComponent();
        }
    }
}
