/*
 * Edit-dialog view models holding connection details for WMI and a Xen server. HasHttp and
 * HasHttps are true only when the posted field is exactly "on", the value an HTML checkbox sends
 * when ticked.
 */
namespace RALVIDOR.Flowster.Web.Models.EditParametersModals
{
    public class WMIObjectSelector : ObjectSelectorBaseVM
    {
        public string WMIUsername { get; set; }
        public string WMIPassword { get; set; }
        public string WMIMachine { get; set; }
        public string WMICommand { get; set; }
    }
    public class XENServerModal
    {
        public int Id { get; set; }
        public string Host { get; set; }
        public int Port { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string FullPath { get; set; }
        public string Http { get; set; }
        public string Https { get; set; }
        public bool HasHttp { get { return Http == "on"; } }
        public bool HasHttps { get { return Https == "on"; } }
    }
}
