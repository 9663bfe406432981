/*
 * Code-behind for the write-file activity's designer. Its constructor does nothing except load the
 * layout from the matching XAML through the generated InitializeComponent.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.Windows;
using System.Windows.Controls;

namespace RALVIDOR.Flowster.ActivityLibrary.FileOperations.Designers
{
    /// <summary>
    /// Interaction logic for writeFileDesigner.xaml
    /// </summary>
    public partial class writeFileDesigner
    {
        public writeFileDesigner()
        {
            InitializeComponent();
        }
    }
}
