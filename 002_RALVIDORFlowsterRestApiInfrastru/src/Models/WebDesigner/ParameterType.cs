/*
 * Editor kinds for parameters. CustomParameter stands apart at -1, and the rest run from 1 to 27
 * without gaps, grouped by family. Dropdown variants take 2 to 12; calendar, snipping tool,
 * browsers and trees take 13 to 19; collections take 23 to 27. Zero has no name, so the default
 * value matches no member.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.WebDesigner
{
    public enum ParameterType {
        CustomParameter = -1,
        Textbox = 1, 
        DropdownYesNo = 2, 
        DropdownTrueFalse = 3, 
        DropdownApprovalRoles = 4, 
        DropdownApprovalDenyAction = 5,
        DropdownApprovalBehavior = 6, 
        DropdownParameterGroups = 7,
        Dropdown = 8, 
        DropdownSnippets = 9, 
        DropdownWithTextbox = 10, 
        DropdownWithTextboxTenants = 11,
        DropdownWithTextboxTypes = 12, 
        Calendar = 13, 
        SnippingTool = 14, 
        FileBrowser = 15, 
        FileBrowserMultiple = 16, 
        FolderBrowser = 17, 
        TreeGlobalVariables = 18, 
        TreeFileRepository = 19,
        HTMLComposer = 20,
        Script = 21, 
        Password = 22, 
        Collection = 23, 
        CollectionPasswords = 24,
        CollectionParameters = 25, 
        CollectionSQLRoles = 26, 
        CollectionCiscoCallForwarding = 27
    }
}
