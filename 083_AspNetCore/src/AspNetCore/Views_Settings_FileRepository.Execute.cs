// The page body of Settings/FileRepository (its generated ExecuteAsync is missing; only the
// sections survive): the script editor with its overwrite and save-as-new-version choices.
using System.Threading.Tasks;

namespace AspNetCore
{
  public partial class Views_Settings_FileRepository
  {
    public override async Task ExecuteAsync()
    {
      WriteLiteral("<div id=\"fileRepository\" class=\"box\">\r\n");
      await RenderScriptEditorContentAsync();
      WriteLiteral("<div class=\"save-options\">\r\n");
      await RenderOverwriteContentAsync();
      await RenderSaveNewVersionContentAsync();
      WriteLiteral("</div>\r\n</div>\r\n");
    }
  }
}
