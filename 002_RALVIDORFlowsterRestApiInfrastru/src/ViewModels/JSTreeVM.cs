//tslint:disable
namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    /// <summary>
    /// Tree node built from lower-case public fields. The children field is typed as object, so it
    /// can hold any value.
    /// </summary>
    public class JSTreeVM
    {
        public string id;
        public string text;
        public string icon;
        public string ip;
        public State state;
        public object children;
    }
    /// <summary>
    /// A new State starts disabled, not opened and not selected unless these fields are set.
    /// </summary>
    public class State
    {
        public bool opened = false;
        public bool disabled = true;
        public bool selected = false;
    }
    //tslint:enable
}
