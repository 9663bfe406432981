/*
 * Code-behind for the DeletePod activity designer. Its constructor only calls InitializeComponent
 * to load the XAML-defined layout.
 */
using System.Windows;
using System.Windows.Controls;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.Kubernetes.Designers
{
  public partial class DeletePodDesigner
  {
    public DeletePodDesigner()
    {
      InitializeComponent();
    }
  }
}
