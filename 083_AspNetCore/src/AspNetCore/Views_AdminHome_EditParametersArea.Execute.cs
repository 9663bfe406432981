// The page body of AdminHome/EditParametersArea (its generated ExecuteAsync is missing; only the
// sections survive): the parameter's options, the control-type choices and the variable pickers.
#pragma warning disable 1591
namespace AspNetCore
{
    public partial class Views_AdminHome_EditParametersArea
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral("<div id=\"editParametersArea\">\r\n");
            await RenderOptionalCheckboxAsync();
            await RenderParameterHelpAsync();
            await RenderHideParameterAsync();
            WriteLiteral("<select id=\"parameterControlType\" class=\"form-control\">\r\n");
            WriteLiteral("<option>"); await RenderTextBoxOptionAsync(); WriteLiteral("</option>\r\n");
            WriteLiteral("<option>"); await RenderComboBoxOptionAsync(); WriteLiteral("</option>\r\n");
            WriteLiteral("<option>"); await RenderAdPickerOptionAsync(); WriteLiteral("</option>\r\n");
            WriteLiteral("<option>"); await RenderVmPickerOptionAsync(); WriteLiteral("</option>\r\n");
            WriteLiteral("<option>"); await RenderDatePickerOptionAsync(); WriteLiteral("</option>\r\n");
            WriteLiteral("<option>"); await RenderFileBrowserOptionAsync(); WriteLiteral("</option>\r\n");
            WriteLiteral("<option>"); await RenderLoggedInUserOptionAsync(); WriteLiteral("</option>\r\n");
            WriteLiteral("<option>"); await RenderPasswordBoxOptionAsync(); WriteLiteral("</option>\r\n");
            WriteLiteral("<option>"); await RenderCheckBoxOptionAsync(); WriteLiteral("</option>\r\n");
            WriteLiteral("<option>"); await RenderVmWareHostPickerOptionAsync(); WriteLiteral("</option>\r\n");
            WriteLiteral("<option>"); await RenderObjectsSelectorOptionAsync(); WriteLiteral("</option>\r\n");
            WriteLiteral("<option>"); await RenderSliderOptionAsync(); WriteLiteral("</option>\r\n");
            WriteLiteral("<option>"); await RenderGridOptionAsync(); WriteLiteral("</option>\r\n");
            WriteLiteral("<option>"); await RenderSystemInfoOptionAsync(); WriteLiteral("</option>\r\n");
            WriteLiteral("<option>"); await RenderTimePickerOptionAsync(); WriteLiteral("</option>\r\n");
            WriteLiteral("</select>\r\n");
            await RenderVariableSelectorsAsync();
            WriteLiteral("</div>\r\n");
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
