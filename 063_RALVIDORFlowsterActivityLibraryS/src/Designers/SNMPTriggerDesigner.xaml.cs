/*
 * WPF designer that SetSNMP names in its Designer attribute; the constructor loads its XAML
 * layout.
 */
using System.Activities.Presentation;
using System.Windows;
namespace RALVIDOR.Flowster.ActivityLibrary.SNMP.Designers
{
    public partial class SNMPTriggerDesigner : ActivityDesigner
    {
        public SNMPTriggerDesigner()
        {
            InitializeComponent();
        }
    }
}
