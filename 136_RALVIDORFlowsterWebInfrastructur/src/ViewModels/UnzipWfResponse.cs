/*
 * Result of unzipping a workflow: the folder path and whether it already existed.
 */
namespace RALVIDOR.Flowster.Web.Infrastructure.ViewModels
{
    public class UnzipWfResponse
    {
        public string UnzipFolderPath { get; set; }
        public bool AlreadyExists { get; set; }
    }
}
