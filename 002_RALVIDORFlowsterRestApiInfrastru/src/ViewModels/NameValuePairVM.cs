/*
 * Name, value and selected strings, held under lower-case property names.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class NameValuePairVM
    {
        public NameValuePairVM()
        {

        }
        /// <summary>
        /// Here selected defaults to an empty string, while the parameterless constructor leaves it
        /// null.
        /// </summary>
        public NameValuePairVM(string name, string value, string selected = "")
        {
            this.name     = name;
            this.value    = value;
            this.selected = selected;
        }

        public string name { get; set; }
        public string value { get; set; }
        public string selected { get; set; }

    }
}
