/*
 * Code-behind for the zip-folder activity's designer. Its constructor only loads the layout from
 * the matching XAML through the generated InitializeComponent.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.Windows;
using System.Windows.Controls;

namespace RALVIDOR.Flowster.ActivityLibrary.FileOperations.Designers
{
    // Interaction logic for ZipFolderDesigner.xaml
    public partial class ZipFolderDesigner
    {
        public ZipFolderDesigner()
        {
            InitializeComponent();
        }
    }
}
