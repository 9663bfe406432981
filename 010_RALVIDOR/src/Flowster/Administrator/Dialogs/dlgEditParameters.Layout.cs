namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// dlgEditParameters has no .xaml: its controls are created in code by the field initializers of
    /// dlgEditParameters.12.xaml.cs, and WireLayoutEvents there subscribes their handlers. This piece
    /// is what the XAML compiler would otherwise generate: InitializeComponent, which wires the
    /// controls once and shows the root panel, and the connector methods, which only loaded XAML
    /// calls (none is loaded here).
    /// </summary>
    public partial class dlgEditParameters
    {
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            WireLayoutEvents();
            Content = ScrollViewerDynamicSize;
        }

        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
        }

        void System.Windows.Markup.IStyleConnector.Connect(int connectionId, object target)
        {
        }
    }
}
