/*
 * Connection and lookup fields for virtual machines: endpoint, host, port, credentials, a folder
 * id or full path, and two optional flags.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class VirtualMachineDetailsVM
    {
        public string Url { get; set; }

        public string VmName { get; set; }

        public string HostName { get; set; }

        public string ConnectionString { get; set; }

        public int Port { get; set; }

        public string UserName { get; set; }

        public string UserPassword { get; set; }

        public string FolderId { get; set; }

        public string FullPath { get; set; }

        /// <summary>
        /// Recursive and Templates are nullable, so unset stays distinct from false.
        /// </summary>
        public bool? Recursive { get; set; }

        public bool? Templates { get; set; }
    }
}
