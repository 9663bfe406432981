/*
 * Keeps a checkbox parameter's four options as the raw strings posted by the form; each Is…
 * property is true only when its string is exactly "on", so null or any other text gives false.
 */
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.Web.Models.EditParametersModals
{
    public class CheckboxModal
    {

        public int Id { get; set; }

        public string Checked { get; set; }
        public string Unchecked { get; set; }
        public string Hidden { get; set; }
        public string ReadOnly { get; set; }

        public bool IsChecked => Checked == "on";
        public bool IsUnchecked => Unchecked == "on";
        public bool IsHidden => Hidden == "on";
        public bool IsReadOnly => ReadOnly == "on";


    }
}
