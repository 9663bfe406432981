#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.Encodings.Web;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Helpers;
#nullable restore
#line 1 "E:\P3\Flowster\RALVIDOR.Flowster.Web\_ViewImports.ReferencesUI.cshtml"
using System;

#line default
#line hidden
#nullable disable
#nullable restore
#line 2 "E:\P3\Flowster\RALVIDOR.Flowster.Web\_ViewImports.ReferencesUI.cshtml"
using System.Collections.Generic;

#line default
#line hidden
#nullable disable
#nullable restore
#line 3 "E:\P3\Flowster\RALVIDOR.Flowster.Web\_ViewImports.ReferencesUI.cshtml"
using System.Linq;

#line default
#line hidden
#nullable disable
#nullable restore
#line 4 "E:\P3\Flowster\RALVIDOR.Flowster.Web\_ViewImports.ReferencesUI.cshtml"
using System.Text.RegularExpressions;

#line default
#line hidden
#nullable disable
#nullable restore
#line 5 "E:\P3\Flowster\RALVIDOR.Flowster.Web\_ViewImports.ReferencesUI.cshtml"
using System.Security.Claims;

#line default
#line hidden
#nullable disable
#nullable restore
#line 1 "E:\P3\Flowster\RALVIDOR.Flowster.Web\_ViewImports.AllReferences.cshtml"
using Microsoft.AspNetCore.Http;

#line default
#line hidden
#nullable disable
#nullable restore
#line 2 "E:\P3\Flowster\RALVIDOR.Flowster.Web\_ViewImports.AllReferences.cshtml"
using Microsoft.AspNetCore.Http.Extensions;

#line default
#line hidden
#nullable disable
#nullable restore
#line 3 "E:\P3\Flowster\RALVIDOR.Flowster.Web\_ViewImports.AllReferences.cshtml"
using Microsoft.AspNetCore.Identity;

#line default
#line hidden
#nullable disable
#nullable restore
#line 4 "E:\P3\Flowster\RALVIDOR.Flowster.Web\_ViewImports.AllReferences.cshtml"
using Microsoft.Extensions.Configuration;

#line default
#line hidden
#nullable disable
#nullable restore
#line 5 "E:\P3\Flowster\RALVIDOR.Flowster.Web\_ViewImports.AllReferences.cshtml"
using Microsoft.Extensions.Identity;

#line default
#line hidden
#nullable disable
#nullable restore
#line 6 "E:\P3\Flowster\RALVIDOR.Flowster.Web\_ViewImports.AllReferences.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 7 "E:\P3\Flowster\RALVIDOR.Flowster.Web\_ViewImports.AllReferences.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 8 "E:\P3\Flowster\RALVIDOR.Flowster.Web\_ViewImports.AllReferences.cshtml"
using System.Web;

#line default
#line hidden
#nullable disable
#nullable restore
#line 9 "E:\P3\Flowster\RALVIDOR.Flowster.Web\_ViewImports.AllReferences.cshtml"
using RALVIDOR.Helpers;

#line default
#line hidden
#nullable disable
#nullable restore
#line 10 "E:\P3\Flowster\RALVIDOR.Flowster.Web\_ViewImports.AllReferences.cshtml"
using RALVIDOR.Flowster.Web;

#line default
#line hidden
#nullable disable
#nullable restore
#line 11 "E:\P3\Flowster\RALVIDOR.Flowster.Web\_ViewImports.AllReferences.cshtml"
using RALVIDOR.Flowster.Web.Models;

#line default
#line hidden
#nullable disable
#nullable restore
#line 12 "E:\P3\Flowster\RALVIDOR.Flowster.Web\_ViewImports.AllReferences.cshtml"
using RALVIDOR.Flowster.Web.Extensions;

#line default
#line hidden
#nullable disable
#nullable restore
#line 13 "E:\P3\Flowster\RALVIDOR.Flowster.Web\_ViewImports.AllReferences.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 14 "E:\P3\Flowster\RALVIDOR.Flowster.Web\_ViewImports.AllReferences.cshtml"
using Web.Services;

#line default
#line hidden
#nullable disable
#nullable restore
#line 15 "E:\P3\Flowster\RALVIDOR.Flowster.Web\_ViewImports.AllReferences.cshtml"

#line default
#line hidden
#nullable disable
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"62de2a3a638bfbfe7a06d89d13be28ed79776c4860d249a46a0688ffecfb5f69", @"/Views/Tasks/Parameters/ADUS.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Tasks_Parameters_ADUS : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto>
    {
        #pragma warning disable 1998
        public override async Task ExecuteAsync()
        {
#nullable restore
#line 1 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
  
    var Context = HttpContextAccessor.HttpContext;
    WriteLiteral("\r\n");
    WriteLiteral("\r\n");
    var currentCulture = Context.Request.Cookies["_culture"];
    var errorNumeric = "Please choose between minimum and maximum interval";
    var tsActionButtonSearch = "Search";
    var tsActionButtonAdd = "Add selected";
    var tsActionButtonAddAll = "Add all";
    var tsActionRemoveSelected = "Remove selected";
    var tsActionRemoveAll = "Remove all";
    var regexMessage = "Regex doesn't match";
    var searchString = "The interval must be between {0} and {1}";
    var maxString = "The maximum selected values must be {0}";
    var minString = "The minimum selected values must be {0}";
    var tsListBoxLeftHeader = "Available";
    var tsListBoxRightHeader = "Selected";
    var loadingText = "Loading...";
    if (currentCulture == "c=de-DE|uic=de-DE")
    {
        errorNumeric = "Bitte wählen Sie mindestens und maximal so viele Elemente aus,  wie vorgeschrieben ist";
        tsActionButtonSearch = "Suchen";
        tsActionButtonAddAll = "Alle hinzufügen";
        tsActionRemoveAll = "Alle entfernen";
        tsActionButtonAdd = "Ausgewählte hinzufügen";
        tsActionRemoveSelected = "Ausgewählte entfernen";
        regexMessage = "Eingabe stimmt nicht mit der Vorgabe überein";
        searchString = "Bitte wählen sie mind. {0} und maximal {1} Elemente aus";
        maxString = "Die maximal ausgewählten Werte müssen {0} sein";
        minString = "Die minimal ausgewählten Werte müssen {0} sein";
        tsListBoxLeftHeader = "Verfügbar";
        tsListBoxRightHeader = "Ausgewählt";
        loadingText = "Wird geladen";
    }

    Model.Value = null;
    var isOptional = Model.IsOptional;

    var isSingleSelectionMode = Model.Config.Any(x => x.Name.Equals("Selection") && x.Value?.ToLower() == "single");

    var isDuplicatesMode = Model.Config.Any(x => x.Name.Equals("AllowDuplicates") && x.Value?.ToLower() == "true");
    var hasMinMax = Model.Config.Any(x => x.Name.Equals("MinMax"));
    var autoSearch = Model.Config.Any(x => x.Name.Equals("AutoSearch") && x.Value?.ToLower() == "true");
    //FLW-3260 visibility expression for TsListBox
    var visibilityExpression = Model.Config.Any(x => x.Name.Equals("VisibilityExpression") && x.Value != "");

    //substitution
    var sendDisplayedValueSeparator = ParameterHelper.GetValueFromConfig(Model, "DisplaySentValueSeparator");
    var additionalModeKeepSelectedItems = ParameterHelper.GetValueFromConfig(Model, "CrossMatch")?.ToLower() == "true";

    var keepSelectedItems = ParameterHelper.GetValueFromConfig(Model, "KeepSelectedItems")?.ToLower() == "true";

    //min max selection mode
    var minAllowedSelection = -1;
    var maxAllowedSelection = -1;

    if (hasMinMax)
    {
        var minMaxConfiguration = Model.Config.FirstOrDefault(a => a.Name.Equals("MinMax"));
        if (minMaxConfiguration != null)
        {
            try { minAllowedSelection = Convert.ToInt32(minMaxConfiguration.Value.Split(';')[0]); } catch { }
            try { maxAllowedSelection = Convert.ToInt32(minMaxConfiguration.Value.Split(';')[1]); } catch { }
        }
        minMaxConfiguration = null;
    }
    var paramValue = (Model.DefaultValue as string);

    //To fix issue with AD Portlet preselect default value with multiple values and dependency functionality
    if (isSingleSelectionMode == true
            && !string.IsNullOrWhiteSpace(paramValue)
            && additionalModeKeepSelectedItems == false)
    {
        var index = paramValue.IndexOf(Constants.DefaultSeparator);
        if (index > 0)
        {
            Model.DefaultValue = paramValue.Substring(0, index); ;
        }
    }


#line default
#line hidden
#nullable disable

            WriteLiteral(@"<style type=""text/css"">
    /* Overrides list-group-item from Bootstrap */
    .list-group-item {
        padding: 5px;
        cursor:default;

    }
    .state-icon {
        left: -5px;
    }

    .panel-body
    {
       padding:6px;
    
    }

    #ADUS_");
#nullable restore
#line 109 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
 Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"_LeftPanelContent .list-group-item:hover{
        background-color:lightgray;
    }

     #ADUS_");
#nullable restore
#line 113 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
      Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"_RightPanelContent .list-group-item:hover{
        background-color:lightgray;
    }
   
</style>

<script type=""text/javascript"">
    //keep the selected items from the right panel
    var objectSelectorSelectedItems");
#nullable restore
#line 121 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                            Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"= [];
    var objectSelectorHiddenValue");
#nullable restore
#line 122 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                           Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"= """";
    var wasTriggered");
#nullable restore
#line 123 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                    Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@" = false;
    //update the selected items array
    function updateObjectSelectorSelectedItem");
#nullable restore
#line 125 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                             Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"(append)
    {
        //keep the selected items after triggering only if the option is enabled
        if (""");
#nullable restore
#line 128 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
         Write(keepSelectedItems.ToString().ToLower());

#line default
#line hidden
#nullable disable
            WriteLiteral(@""" === ""true"") {
            if (append !== undefined && append) {
                //current items from the list appended
                //add the values from the panel
                if ($(objectSelectorSelectedItems");
#nullable restore
#line 131 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                     Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@").find(""li"").length == 0) {
                    objectSelectorSelectedItems");
#nullable restore
#line 132 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                            Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(" = $(\"#ADUS_");
#nullable restore
#line 132 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                               Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"_RightPanelContent"");
                    //add the values from the hidden field
                    objectSelectorHiddenValue");
#nullable restore
#line 134 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                           Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(" = $(\"#vl_");
#nullable restore
#line 134 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                             Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").val();\r\n                } else {\r\n                    $(\"#ADUS_");
#nullable restore
#line 136 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                          Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("_RightPanelContent\").html($(objectSelectorSelectedItems");
#nullable restore
#line 136 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("));\r\n                    $(\"#vl_");
#nullable restore
#line 137 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                         Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").val(objectSelectorHiddenValue");
#nullable restore
#line 137 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                                       Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(");\r\n                }\r\n            } else {\r\n                //add the values from the panel\r\n                objectSelectorSelectedItems");
#nullable restore
#line 141 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                        Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(" = $(\"#ADUS_");
#nullable restore
#line 141 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                           Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"_RightPanelContent"");
                //add the values from the hidden field
                objectSelectorHiddenValue");
#nullable restore
#line 143 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                       Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(" = $(\"#vl_");
#nullable restore
#line 143 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                         Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").val();\r\n            }\r\n        }\r\n    }\r\n\r\n    //check the existent items after triggering\r\n    function checkExistentItems");
#nullable restore
#line 148 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                               Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"()
    {
        return ($(objectSelectorSelectedItems");
#nullable restore
#line 150 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                            Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(").find(\".list-group-item\").length > 0) || wasTriggered");
#nullable restore
#line 150 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                                         Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@";
    }

    //the cross match flag which enables / disables the matching between available list and the preselection items
    var crossMatchEnabled");
#nullable restore
#line 153 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                          Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("= ");
#nullable restore
#line 153 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                   Write((ParameterHelper.GetValueFromConfig(Model, "CrossMatch")?.ToLower() == "true").ToString().ToLower());

#line default
#line hidden
#nullable disable
            WriteLiteral(@";


    function getSelectedItems");
#nullable restore
#line 156 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                         Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"() { //get all items from right panel and join them
        var items = $(""#ADUS_");
#nullable restore
#line 157 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                        Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"_RightPanelContent .list-group-item"");
        var valuesToSend = [];

        for (var i = 0; i < items.length; i++) {
            valuesToSend.push(unescape($(items[i]).attr('item-value'))); //replace(""\\"",""\\\\"") no need to replace \\ with \\\\ , the replace was done in case of a javascript data source dependency but that is a special case
        }

        $(""#vl_");
#nullable restore
#line 163 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
         Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").val(valuesToSend.join(\"╥\"));\r\n    }\r\n\r\n    function getNumberOfSelectedItems");
#nullable restore
#line 166 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                     Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("() {\r\n        var rightItems = $(\"#ADUS_");
#nullable restore
#line 167 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                           Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("_RightPanelContent .list-group-item\");\r\n        return rightItems.length;\r\n    }\r\n\r\n\r\n    function getAllItemsSortedSelected");
#nullable restore
#line 172 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                   Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("() {\r\n        var itemsNodes = $(\"#ADUS_");
#nullable restore
#line 173 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                            Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"_RightPanelContent"").find(""[item-display]""); //get right items from panel
        var itemsNodesValues = [];
        for (var i = 0; i < itemsNodes.length; i++) {
            var itemNodeValue = $(itemsNodes[i]).attr(""item-display"");
            itemsNodesValues.push(itemNodeValue);
        }
        return itemsNodesValues;
    }

     function getAllItemsSortedAvailable");
#nullable restore
#line 183 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                      Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("() {\r\n         var itemsNodes = $(\"#ADUS_");
#nullable restore
#line 184 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                            Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"_LeftPanelContent"").find(""[item-display]"");
         var itemsNodesValues = [];
         for (var i = 0; i < itemsNodes.length; i++) {
             var itemNodeValue = $(itemsNodes[i]).attr(""item-display"");
             itemsNodesValues.push(itemNodeValue);
        }
         return itemsNodesValues;
    }

    function insertItemBeforeNodeSelected");
#nullable restore
#line 194 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                  Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"(itemValue,element)
    {
        var itemsSorted = getAllItemsSortedSelected");
#nullable restore
#line 196 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                            Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"();
        var currentItem = """";
        for (var i = 0; i < itemsSorted.length; i++) {
            if (itemsSorted[i].localeCompare(itemValue)<=0) { //compare 2 strings 0 -> equals , -1 smaller, 1 greater
                currentItem = itemsSorted[i];    //get the neighboor item value
            } else {
                break;
            }
        }
        if (currentItem.trim() != """") {
            var elementNeighboor = $(""#ADUS_");
#nullable restore
#line 205 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                        Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"_RightPanelContent"").find(""[item-display='"" + currentItem + ""']"")[0];
            var parentNodeElement = elementNeighboor.parentNode;
            parentNodeElement.insertBefore(element, elementNeighboor.nextSibling);
        } else {
            $(""#ADUS_");
#nullable restore
#line 210 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"_RightPanelContent"")[0].insertBefore(element, $(""#ADUS_");
#nullable restore
#line 210 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                            Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"_RightPanelContent"")[0].childNodes[0]);
        }
        return currentItem;
    }


    function insertItemBeforeNodeAvailable");
#nullable restore
#line 216 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                   Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"(itemValue,element)
    {
        var itemsSorted = getAllItemsSortedAvailable");
#nullable restore
#line 218 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                             Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"();
        var currentItem = """";
        for (var i = 0; i < itemsSorted.length; i++) {
            if (itemsSorted[i].localeCompare(itemValue) <= 0) { //compare 2 strings 0 -> equals , -1 smaller, 1 greater
                currentItem = itemsSorted[i];   //get the neighboor item value
            } else {
                break;
            }
        }
        if (currentItem.trim() != """") {
            var elementNeighboor = $(""#ADUS_");
#nullable restore
#line 227 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                        Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"_LeftPanelContent"").find(""[item-display='"" + currentItem + ""']"")[0];
            var parentNodeElement = elementNeighboor.parentNode;
            parentNodeElement.insertBefore(element, elementNeighboor.nextSibling);
        } else {
            $(""#ADUS_");
#nullable restore
#line 232 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"_LeftPanelContent"")[0].insertBefore(element, $(""#ADUS_");
#nullable restore
#line 232 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                            Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"_LeftPanelContent"")[0].childNodes[0]);
        }
        return currentItem;
    }

    function addAll");
#nullable restore
#line 237 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                    Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("() {\r\n\r\n        var leftItems = $(\"#ADUS_");
#nullable restore
#line 239 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                            Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("_LeftPanelContent .list-group-item\");\r\n        for (var i = 0; i < leftItems.length; i++) {\r\n\r\n            if (\"");
#nullable restore
#line 242 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
             Write(isDuplicatesMode.ToString().ToLower());

#line default
#line hidden
#nullable disable
            WriteLiteral(@""" == ""true"") {
                leftItems[i] = leftItems[i].cloneNode(true);
            }
            $($(leftItems[i])[0]).removeClass(""leftItemActive");
#nullable restore
#line 245 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                         Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\");\r\n            $($(leftItems[i])[0]).attr(\"onclick\",\"selectRightItem");
#nullable restore
#line 246 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                       Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"(this)"");
            $($(leftItems[i]).find(""i"")[0]).addClass(""glyphicon-unchecked"");
            $($(leftItems[i]).find(""i"")[0]).removeClass(""glyphicon-check"");
            var orderIndex = $(leftItems[i]).attr('order-index');

            var selectedValue = $(leftItems[i]).attr('item-value');
            var selectedDisplay = $(leftItems[i]).attr('item-display');

            if (""");
#nullable restore
#line 253 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
             Write(isDuplicatesMode.ToString().ToLower());

#line default
#line hidden
#nullable disable
            WriteLiteral(@""" == ""false"") {
                if (!existsInRightPanel");
#nullable restore
#line 254 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                         Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("(selectedValue)) {\r\n                    insertItemBeforeNodeSelected");
#nullable restore
#line 255 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                  Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"(selectedDisplay, $(leftItems[i])[0]);
                }
            } else {
                insertItemBeforeNodeSelected");
#nullable restore
#line 258 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"(selectedDisplay, $(leftItems[i])[0]);
            }
        }

        getSelectedItems");
#nullable restore
#line 261 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                         Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("();\r\n        CheckDependencies(document.getElementById(\'vl_");
#nullable restore
#line 262 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                   Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\') == \"\" ? \" \" : document.getElementById(\'vl_");
#nullable restore
#line 262 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                                                                    Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\'), ");
#nullable restore
#line 262 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                                                                                         Write(ViewData["triggerOnEmpty"].ToString().ToLower());

#line default
#line hidden
#nullable disable
            WriteLiteral(");\r\n        ValidateMinMax");
#nullable restore
#line 263 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                      Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"();
    }
    function contains(a, obj) {
        var i = a.length;
        while (i--) {
            if (parseHtmlEntities(a[i]) === obj) {
                return true;
            }
        }
        return false;
    }
    function removeAll");
#nullable restore
#line 272 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                    Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("() {\r\n\r\n        var rightItems = $(\"#ADUS_");
#nullable restore
#line 274 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                             Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("_RightPanelContent .list-group-item\");\r\n        for (var i = 0; i < rightItems.length; i++) {\r\n            $($(rightItems[i])[0]).removeClass(\"rightItemActive");
#nullable restore
#line 276 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                          Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\");\r\n            $($(rightItems[i])[0]).attr(\"onclick\",\"selectLeftItem");
#nullable restore
#line 277 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                        Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"(this)"");
            $($(rightItems[i]).find(""i"")[0]).addClass(""glyphicon-unchecked"");
            $($(rightItems[i]).find(""i"")[0]).removeClass(""glyphicon-check"");
            var orderIndex = $(rightItems[i]).attr('order-index');
            var selectedValue = $(rightItems[i]).attr('item-value');
            var selectedDisplay = $(rightItems[i]).attr('item-display');

            if (!existsInLeftPanel");
#nullable restore
#line 284 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                      Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("(selectedValue)) {\r\n                insertItemBeforeNodeAvailable");
#nullable restore
#line 285 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                       Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"(selectedDisplay, $(rightItems[i])[0]);
            } else {
                $($(rightItems[i])[0]).remove();
            }
        }

        getSelectedItems");
#nullable restore
#line 290 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                         Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("();\r\n        CheckDependencies(document.getElementById(\'vl_");
#nullable restore
#line 291 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                   Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\') == \"\" ? \" \" : document.getElementById(\'vl_");
#nullable restore
#line 291 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                                                                    Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\'), ");
#nullable restore
#line 291 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                                                                                         Write(ViewData["triggerOnEmpty"].ToString().ToLower());

#line default
#line hidden
#nullable disable
            WriteLiteral(");\r\n        ValidateMinMax");
#nullable restore
#line 292 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                      Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("();\r\n    }\r\n\r\n\r\n    function addSelected");
#nullable restore
#line 296 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                       Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("() {\r\n\r\n\r\n        var activeLeftItems = $(\".leftItemActive");
#nullable restore
#line 299 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                               Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\");\r\n\r\n        if (\"");
#nullable restore
#line 301 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
         Write(isSingleSelectionMode.ToString().ToLower());

#line default
#line hidden
#nullable disable
            WriteLiteral(@""" == ""true"" && activeLeftItems.length > 0)
         {
            toggleRemoveAddButtons");
#nullable restore
#line 303 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("(false);\r\n         }\r\n\r\n        var rightItems = $(\"#ADUS_");
#nullable restore
#line 306 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                             Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("_RightPanelContent .list-group-item\");\r\n\r\n        for (var i = 0; i < activeLeftItems.length; i++) {\r\n            if (\"");
#nullable restore
#line 309 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
             Write(isDuplicatesMode.ToString().ToLower());

#line default
#line hidden
#nullable disable
            WriteLiteral(@""" == ""true"") {
                activeLeftItems[i] = activeLeftItems[i].cloneNode(true); //in case of allow duplicate we don't remove the value from left paenl
            }
            var orderIndex = $(activeLeftItems[i]).attr('order-index');
            $($(activeLeftItems[i])[0]).removeClass(""leftItemActive");
#nullable restore
#line 312 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                           Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\");\r\n            $($(activeLeftItems[i])[0]).attr(\"onclick\", \"selectRightItem");
#nullable restore
#line 313 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                         Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"(this)"");
            $($(activeLeftItems[i]).find(""i"")[0]).addClass(""glyphicon-unchecked"");
            $($(activeLeftItems[i]).find(""i"")[0]).removeClass(""glyphicon-check"");
            var selectedValue = $(activeLeftItems[i]).attr('item-value');
            var selectedDisplay = $(activeLeftItems[i]).attr('item-display');

            if (""");
#nullable restore
#line 318 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
             Write(isDuplicatesMode.ToString().ToLower());

#line default
#line hidden
#nullable disable
            WriteLiteral(@""" == ""false"") {
                if (!existsInRightPanel");
#nullable restore
#line 319 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                         Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("(selectedValue)) {\r\n                    insertItemBeforeNodeSelected");
#nullable restore
#line 320 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                  Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"(selectedDisplay, $(activeLeftItems[i])[0]);
                }
            } else {
                insertItemBeforeNodeSelected");
#nullable restore
#line 323 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"(selectedDisplay, $(activeLeftItems[i])[0]);
            }
        }
        getSelectedItems");
#nullable restore
#line 325 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                         Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("();\r\n        CheckDependencies(document.getElementById(\'vl_");
#nullable restore
#line 326 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                   Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\') == \"\" ? \" \" : document.getElementById(\'vl_");
#nullable restore
#line 326 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                                                                    Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\'), ");
#nullable restore
#line 326 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                                                                                         Write(ViewData["triggerOnEmpty"].ToString().ToLower());

#line default
#line hidden
#nullable disable
            WriteLiteral(");\r\n        ValidateMinMax");
#nullable restore
#line 327 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                      Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("();\r\n    }\r\n\r\n    function removeSelected");
#nullable restore
#line 330 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                          Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("() {\r\n        var activeRightItems = $(\".rightItemActive");
#nullable restore
#line 331 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                               Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"""); //get active elements
         if(""");
#nullable restore
#line 342 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
          Write(isSingleSelectionMode.ToString().ToLower());

#line default
#line hidden
#nullable disable
            WriteLiteral(@""" == ""true"")
         {
           if(activeRightItems.length==1){
            toggleRemoveAddButtons");
#nullable restore
#line 344 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("(true);\r\n            }\r\n         }\r\n        for (var i = 0; i < activeRightItems.length; i++) {\r\n            var orderIndex = $(activeRightItems[i]).attr(\'order-index\'); //get ordr index\r\n            $($(activeRightItems[i])[0]).removeClass(\"rightItemActive");
#nullable restore
#line 348 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                           Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\"); //remove class\r\n            $($(activeRightItems[i])[0]).attr(\"onclick\", \"selectLeftItem");
#nullable restore
#line 349 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                          Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"(this)"");//add the new function
            $($(activeRightItems[i]).find(""i"")[0]).addClass(""glyphicon-unchecked"");//add uncheck remove check
            $($(activeRightItems[i]).find(""i"")[0]).removeClass(""glyphicon-check"");
            var selectedValue = $(activeRightItems[i]).attr('item-value');
            var selectedDisplay = $(activeRightItems[i]).attr('item-display');

            if (!existsInLeftPanel");
#nullable restore
#line 354 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                       Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("(selectedValue)) { //check existence\r\n                insertItemBeforeNodeAvailable");
#nullable restore
#line 355 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                       Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"(selectedDisplay, $(activeRightItems[i])[0]);
            } else {
                $($(activeRightItems[i])[0]).remove();
            }
        }
         getSelectedItems");
#nullable restore
#line 359 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                         Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("(); //set the selected values from right panel\r\n         CheckDependencies(document.getElementById(\'vl_");
#nullable restore
#line 360 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                   Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\') == \"\" ? \" \" : document.getElementById(\'vl_");
#nullable restore
#line 360 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                                                                    Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\'), ");
#nullable restore
#line 360 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                                                                                         Write(ViewData["triggerOnEmpty"].ToString().ToLower());

#line default
#line hidden
#nullable disable
            WriteLiteral(");\r\n         ValidateMinMax");
#nullable restore
#line 361 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                      Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("();\r\n    }\r\n\r\n    //search for the values\r\n    function searchObjectSelector");
#nullable restore
#line 364 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"(noSkip,preselectedValues)
    {
        if (noSkip == undefined)
            noSkip = false;
        if (preselectedValues == undefined) {
            preselectedValues = [];
            var escapeHtmlEntitiesDefaultValue = """);
#nullable restore
#line 369 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                            Write(System.Web.HttpUtility.JavaScriptStringEncode(Model.DefaultValue?.ToString().EscapeCharacters()));

#line default
#line hidden
#nullable disable
            WriteLiteral(@""";
            var escapeHtmlEntitiesDefaultSeparator = """);
#nullable restore
#line 370 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                 Write(Constants.DefaultSeparator);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""";
            preselectedValues = escapeHtmlEntitiesDefaultValue.split(escapeHtmlEntitiesDefaultSeparator);
            //preselectedValues = getSentValuesFromItems");
#nullable restore
#line 372 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                           Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"(preselectedValues);
            preselectedValues = preselectedValues.sort();
        } else {
            preselectedValues = preselectedValues.sort(); //sort items alphabetically
        }
        //get only the first preselected item if single selection mode is enabled
        if(""");
#nullable restore
#line 377 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
         Write(isSingleSelectionMode.ToString().ToLower());

#line default
#line hidden
#nullable disable
            WriteLiteral(@""" === ""true""){
          if(preselectedValues.length>1)
           {
               //only non-empty values
               preselectedValues = preselectedValues.filter(a=>a.trim() !== """");
               preselectedValues.splice(1);
           }
        }
        //check if preselected values have the display sent value separator in order to get the value item
        var displaySentValueSeparatorPres = """);
#nullable restore
#line 385 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                        Write(sendDisplayedValueSeparator);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""";
        if (displaySentValueSeparatorPres.toLowerCase().trim() != """") {
            for (var i = 0; i < preselectedValues.length; i++) {
                if (preselectedValues[i].indexOf(displaySentValueSeparatorPres) >= 0) {
                    preselectedValues[i] = preselectedValues[i].split(displaySentValueSeparatorPres)[1];
                }
            }
        }
          //we already have selected items from the previous operations
        if (checkExistentItems");
#nullable restore
#line 393 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("()) {\r\n            preselectedValues = [];\r\n            wasTriggered");
#nullable restore
#line 395 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                    Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("= true;\r\n        } else {\r\n            objectSelectorHiddenValue");
#nullable restore
#line 397 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                   Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(" = preselectedValues.join(\"╥\");\r\n        }\r\n\r\n        var uriEncoded = $(\"#searchAD");
#nullable restore
#line 400 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                              Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").val();\r\n        var uriEncodedLDAP = $(\"#ldap_");
#nullable restore
#line 401 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                              Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").val();\r\n        var uriEncodedProp = $(\"#prop_");
#nullable restore
#line 402 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                              Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").val();\r\n        var uriEncodedDisplayProp = $(\"#displayProp_");
#nullable restore
#line 403 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                        Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").val();\r\n        var uriEncodedADFilter = $(\"#adfilter_");
#nullable restore
#line 404 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").val();\r\n        var paramId = $(\"#selParId_");
#nullable restore
#line 405 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                               Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""").val();
        $.ajax({
            url:""../../Tasks/GetADFilterData"",
            data: { data: uriEncoded, prop: uriEncodedProp, ldap: uriEncodedLDAP, adfilter: uriEncodedADFilter, modelName: """);
#nullable restore
#line 407 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                                                Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\", modelId: paramId, displayProp: uriEncodedDisplayProp },\r\n            done: function () {\r\n                $(\"#btnSearchADUS");
#nullable restore
#line 409 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").html(initialButtonLoader");
#nullable restore
#line 409 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                           Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@");
            },
            beforeSend: function () {
                $(""#btnSearchADUS");
#nullable restore
#line 412 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").html(\"<img src=\'/images/ajax-loader.gif\' style=\'margin-bottom:3px\'/>&nbsp;<b>");
#nullable restore
#line 412 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                                                               Write(loadingText);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"</b>"");
            },
            success: function (data, status) {

                $(""#ADUS_");
#nullable restore
#line 415 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                      Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"_LeftPanelContent"").html(""""); //clear content
                if (data.status == 200) {
                    var leftPanelContent = """";
                    var rightPanelContent = """";
                    var orderIndex = 0;
                    var hasPreselectedAvailableItems = false;
                    for (var resultIndex = 0; resultIndex < data.vl.length; resultIndex++) { //used simple result caused issues

                        if (""");
#nullable restore
#line 422 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                         Write(isDuplicatesMode.ToString().ToLower());

#line default
#line hidden
#nullable disable
            WriteLiteral("\" == \"true\") {\r\n                            leftPanelContent += \" <li title=\'\"+escapeHtml");
#nullable restore
#line 423 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                     Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("(data.vl[resultIndex].value)+\"\' order-index=\" + orderIndex + \" class=\'list-group-item\' item-display=\'\" +escapeHtml");
#nullable restore
#line 423 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                                                                                                                                            Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("(escape(data.vl[resultIndex].key)) + \"\' item-value=\'\" +escapeHtml");
#nullable restore
#line 423 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                                                                                                                                                                                Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("(escape(data.vl[resultIndex].value)) + \"\' onclick=\'selectLeftItem");
#nullable restore
#line 423 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                                                                                                                                                                                                                                                     Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("(this)\'><i class=\'glyphicon glyphicon-unchecked\'></i>&nbsp;\" + escapeHtml");
#nullable restore
#line 423 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                                                                                                                                                                                                                                                                                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"(data.vl[resultIndex].key) + ""</li>"";
                        }
                        if (contains(preselectedValues, data.vl[resultIndex].value) && !existsInRightPanel");
#nullable restore
#line 425 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                                                                Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"(data.vl[resultIndex].value)) { //if we have preselected values
                            if (hasPreselectedAvailableItems && """);
#nullable restore
#line 426 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                          Write(isSingleSelectionMode.ToString().ToLower());

#line default
#line hidden
#nullable disable
            WriteLiteral(@""" == ""true"") { //if we already had one preselected item and single mode is on we don't add elements
                                continue;
                            }
                            hasPreselectedAvailableItems = true;
                            rightPanelContent += "" <li title=\'""+escapeHtml");
#nullable restore
#line 430 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                      Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("(data.vl[resultIndex].value)+\"\' order-index=\" + orderIndex + \" class=\'list-group-item\' item-display=\'\" +escapeHtml");
#nullable restore
#line 430 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                                                                                                                                             Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("(escape(data.vl[resultIndex].key)) + \"\' item-value=\'\" + escapeHtml");
#nullable restore
#line 430 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                                                                                                                                                                                 Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("(escape(data.vl[resultIndex].value)) + \"\' onclick=\'selectRightItem");
#nullable restore
#line 430 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                                                                                                                                                                                                                                                      Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("(this)\'><i class=\'glyphicon glyphicon-unchecked\'></i>&nbsp;\" + escapeHtml");
#nullable restore
#line 430 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                                                                                                                                                                                                                                                                                               Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"(data.vl[resultIndex].key) + ""</li>"";
                        } else if (""");
#nullable restore
#line 431 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                   Write(isDuplicatesMode.ToString().ToLower());

#line default
#line hidden
#nullable disable
            WriteLiteral("\" == \"false\") {\r\n                            if (!existsInRightPanel");
#nullable restore
#line 432 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                             Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("(data.vl[resultIndex].value)) {//we add them only if they don\'t exist\r\n                                leftPanelContent += \" <li title=\'\"+escapeHtml");
#nullable restore
#line 433 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                         Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("(data.vl[resultIndex].value)+\"\' order-index=\" + orderIndex + \" class=\'list-group-item\' item-display=\'\" +escapeHtml");
#nullable restore
#line 433 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                                                                                                                                                Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("(escape(data.vl[resultIndex].key)) + \"\' item-value=\'\" + escapeHtml");
#nullable restore
#line 433 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                                                                                                                                                                                    Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("(escape(data.vl[resultIndex].value)) + \"\' onclick=\'selectLeftItem");
#nullable restore
#line 433 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                                                                                                                                                                                                                                                        Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("(this)\'><i class=\'glyphicon glyphicon-unchecked\'></i>&nbsp;\" + escapeHtml");
#nullable restore
#line 433 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                                                                                                                                                                                                                                                                                                 Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"(data.vl[resultIndex].key) + ""</li>"";
                            }
                         }
                        orderIndex++; //increase order index in order to have the correct position
                    }
                    if (hasPreselectedAvailableItems && """);
#nullable restore
#line 438 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                   Write(isSingleSelectionMode.ToString().ToLower());

#line default
#line hidden
#nullable disable
            WriteLiteral(@"""==""true"") {
                       toggleRemoveAddButtons");
#nullable restore
#line 439 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                        Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("(false); // and disable add button\r\n                    }\r\n                     ValidateMinMax");
#nullable restore
#line 441 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                      Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("();\r\n                    $(\"#ADUS_");
#nullable restore
#line 442 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                          Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("_LeftPanelContent\").html(leftPanelContent);\r\n                    //$(\"#ADUS_");
#nullable restore
#line 443 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                          Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"_RightPanelContent"").append(rightPanelContent);

                     //add the elements in the correct(alphabetically) order not just appended
                    var presSelectedItems = $(rightPanelContent);
                    for (var k = 0; k < presSelectedItems.length; k++) {
                        var preselectedItemValue = $(presSelectedItems[k]).attr(""item-value"");
                        insertItemBeforeNodeSelected");
#nullable restore
#line 448 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                  Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("(preselectedItemValue, presSelectedItems[k]);\r\n                    }\r\n                    getSelectedItems");
#nullable restore
#line 450 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                 Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("();\r\n                    CheckDependencies(document.getElementById(\'vl_");
#nullable restore
#line 451 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                           Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\') == \"\" ? \" \" : document.getElementById(\'vl_");
#nullable restore
#line 451 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                                                                            Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\'), ");
#nullable restore
#line 451 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                                                                                                 Write(ViewData["triggerOnEmpty"].ToString().ToLower());

#line default
#line hidden
#nullable disable
            WriteLiteral(");\r\n                    ValidateMinMax");
#nullable restore
#line 452 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                      Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("();//in case of preselect we have to take in consideration\r\n                     $(\"#btnSearchADUS");
#nullable restore
#line 453 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                      Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").html(initialButtonLoader");
#nullable restore
#line 453 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                   Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@");
                    }else if(data.status == 512) //script errors
                    {
                     $(""#scriptError");
#nullable restore
#line 456 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").html(\"<small>\" + escapeHtml");
            Write(Model.Id);
            WriteLiteral("(data.vl) + \"</small>\"); //show the error\r\n                     $(\"#btnSearchADUS");
#nullable restore
#line 457 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                      Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").html(initialButtonLoader");
#nullable restore
#line 457 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                               Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"); //button remove loader
                    }
                     else {
                        window.location.href = ""../../Account/Login"";
                    }
            },
            type: ""POST"",
            cache: false
        });
    }

    function checkSelected");
#nullable restore
#line 468 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                       Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("() {\r\n        var countItems = getNumberOfSelectedItems");
#nullable restore
#line 469 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                             Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("();\r\n        var isValid = true;\r\n        if (\"");
#nullable restore
#line 471 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
         Write(hasMinMax.ToString().ToLower());

#line default
#line hidden
#nullable disable
            WriteLiteral("\" == \"true\") {\r\n\r\n            if (countItems < ");
#nullable restore
#line 473 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                         Write(minAllowedSelection);

#line default
#line hidden
#nullable disable
            WriteLiteral(" && ");
#nullable restore
#line 473 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                    Write(minAllowedSelection);

#line default
#line hidden
#nullable disable
            WriteLiteral("!= -1) {\r\n                isValid = false;\r\n            }\r\n\r\n            if (countItems > ");
#nullable restore
#line 477 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                         Write(maxAllowedSelection);

#line default
#line hidden
#nullable disable
            WriteLiteral(" && ");
#nullable restore
#line 477 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                    Write(maxAllowedSelection);

#line default
#line hidden
#nullable disable
            WriteLiteral("!= -1) {\r\n                isValid = false;\r\n            }\r\n            return isValid;\r\n        }\r\n\r\n        return true;\r\n    }\r\n\r\n    function ValidateMinMax");
#nullable restore
#line 486 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                      Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("() {\r\n        var isValid = checkSelected");
#nullable restore
#line 487 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                   Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"();
        if (isValid) {
            $(""#errorInterval");
#nullable restore
#line 489 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                          Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""").hide();
            $(""#nextButton"").prop('disabled', false);
            //$(""#prevButton"").prop('disabled', false);
            $(""#startButton"").prop('disabled', false);
            $(""#resumeButton"").prop('disabled', false);
        }


        else {
            $(""#errorInterval");
#nullable restore
#line 497 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                          Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""").show();
            $(""#nextButton"").prop('disabled', true);
            //$(""#prevButton"").prop('disabled', true);
            $(""#startButton"").prop('disabled', true);
            $(""#resumeButton"").prop('disabled', true);

        }
            var items = $("".errorMinMax");
#nullable restore
#line 503 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                  Write(Model.IdWfParameterGroup.GetValueOrDefault(-1));

#line default
#line hidden
#nullable disable
            WriteLiteral(@""");
            var toBeDisabled = true;
            for (var i = 0; i < items.length; i++) {

                if (items[i].style.display != ""none"") {
                    toBeDisabled = false;

                    break;
                }
            }
            //check for license terms if they were accepted
        if ($("".pgrp.current"").length > 0) {
            var licenseTerms = $("".pgrp.current .chk-terms"").length;
            var licenseTermsAccepted = $("".pgrp.current .chk-terms:checked"").length;
            if (licenseTerms > 0 && licenseTerms != licenseTermsAccepted) {
                toBeDisabled = false;
            }
        } else { //in case of approval
            toBeDisabled = $("".chk-terms"").length == $("".chk-terms:checked"").length;

        }
       if (!toBeDisabled ) {
           
           $(""#nextButton"").prop('disabled',false);
            //$(""#prevButton"").prop('disabled', true);
            $(""#startButton"").prop('disabled', true);
            $(""#resumeButton"").prop('disabled', true);
");
            WriteLiteral("               var countItems = getNumberOfSelectedItems");
#nullable restore
#line 532 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                             Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"();
                  if(countItems > 0){
              
                      if( countItems < ");
#nullable restore
#line 534 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                  Write(minAllowedSelection);

#line default
#line hidden
#nullable disable
            WriteLiteral(" || countItems > ");
#nullable restore
#line 534 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                                   Write(maxAllowedSelection);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"){
                     
                 
                            $(""#nextButton"").prop('disabled', true);
                            
                      }
                      else{
                  
                            $(""#nextButton"").prop('disabled', false);
                           
                      }
                  }

        }
       
    }


</script>

");
            WriteLiteral("    <script type=\"text/javascript\">\r\n\r\n                    function toggleRemoveAddButtons");
#nullable restore
#line 552 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                  Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"(showAddButton)
                    {
                      if(showAddButton)
                      {
                          $(""#btnRemoveSelected");
#nullable restore
#line 555 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                            Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").hide();\r\n                          $(\"#btnAddSelected");
#nullable restore
#line 556 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                         Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""").show();
                      }else
                      {
                          $(""#btnRemoveSelected");
#nullable restore
#line 559 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                            Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").show();\r\n                          $(\"#btnAddSelected");
#nullable restore
#line 560 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                         Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""").hide();
                      }

                    }
                //toggle the buttons for single mode selection
                function toggleSingleModeSelectionButtons");
#nullable restore
#line 564 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                         Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"(){
                     var selectedItems = $(""#ADUS_");
#nullable restore
#line 565 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                         Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"_RightPanelContent"").find(""li"").length;
                     if(selectedItems > 0){ //items in right panel
                          $(""#btnAddSelected");
#nullable restore
#line 567 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                         Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").hide();\r\n                          $(\"#btnAddAll");
#nullable restore
#line 568 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                     Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").hide();\r\n                          $(\"#btnRemoveAll");
#nullable restore
#line 569 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                        Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").hide();\r\n                          $(\"#btnRemoveSelected");
#nullable restore
#line 570 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                            Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").show();\r\n                     }else{  //no items in right panel\r\n                          $(\"#btnAddSelected");
#nullable restore
#line 572 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                         Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").show();\r\n                          $(\"#btnAddAll");
#nullable restore
#line 573 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                     Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").hide();\r\n                          $(\"#btnRemoveAll");
#nullable restore
#line 574 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                        Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").hide();\r\n                          $(\"#btnRemoveSelected");
#nullable restore
#line 575 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                            Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").hide();\r\n                     }\r\n                }\r\n\r\n\r\n                function existsInLeftPanel");
#nullable restore
#line 580 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                       Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"(name) {
                        //the value (name) is already escaped
                        if ($(""#ADUS_");
#nullable restore
#line 582 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                   Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"_LeftPanelContent .list-group-item[item-value='"" + name + ""']"").length > 0) {
                            return true;
                        }
                        return false;
                    }

                function existsInRightPanel");
#nullable restore
#line 587 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                      Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("(name) {\r\n                          name = escapeHtml");
#nullable restore
#line 588 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                          Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"(escape(name));
                        //the value (name) is already escaped
                         if ($(""#ADUS_");
#nullable restore
#line 590 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                   Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"_RightPanelContent .list-group-item[item-value='"" + name + ""']"").length > 0) {
                            return true;
                        }
                        return false;
                    }

                    function selectLeftItem");
#nullable restore
#line 595 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                             Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("(control) {\r\n\r\n                         if (\"");
#nullable restore
#line 597 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                         Write(isSingleSelectionMode.ToString().ToLower());

#line default
#line hidden
#nullable disable
            WriteLiteral("\" == \"true\") {\r\n                             $(\".leftItemActive");
#nullable restore
#line 598 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                           Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").find(\".glyphicon-check\").addClass(\"glyphicon-unchecked\");\r\n                             $(\".leftItemActive");
#nullable restore
#line 599 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                           Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").find(\".glyphicon-check\").removeClass(\"glyphicon-check\");\r\n                             $(\".leftItemActive");
#nullable restore
#line 600 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                           Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").removeClass(\"leftItemActive");
#nullable restore
#line 600 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\");\r\n                         }\r\n                         if (!$(control).hasClass(\"leftItemActive");
#nullable restore
#line 602 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                   Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\")) {\r\n                             $(control).addClass(\"leftItemActive");
#nullable restore
#line 603 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                           Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\");\r\n                             $($(control).find(\"i\")[0]).addClass(\"glyphicon-check\");\r\n                             $($(control).find(\"i\")[0]).removeClass(\"glyphicon-unchecked\");\r\n                         } else {\r\n                              $(control).removeClass(\"leftItemActive");
#nullable restore
#line 607 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                 Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\");\r\n                             $($(control).find(\"i\")[0]).removeClass(\"glyphicon-check\");\r\n                             $($(control).find(\"i\")[0]).addClass(\"glyphicon-unchecked\");\r\n                         }\r\n                    }\r\n\r\n                     function selectRightItem");
#nullable restore
#line 612 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("(control) {\r\n                        if (\"");
#nullable restore
#line 613 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                         Write(isSingleSelectionMode.ToString().ToLower());

#line default
#line hidden
#nullable disable
            WriteLiteral("\" == \"true\") { //for single mode we remove the active class for all and remove the icon\r\n                            $(\".rightItemActive");
#nullable restore
#line 614 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                            Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").find(\".glyphicon-check\").addClass(\"glyphicon-unchecked\");\r\n                            $(\".rightItemActive");
#nullable restore
#line 615 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                            Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").find(\".glyphicon-check\").removeClass(\"glyphicon-check\");\r\n                            $(\".rightItemActive");
#nullable restore
#line 616 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                            Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").removeClass(\"rightItemActive");
#nullable restore
#line 616 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                                Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\");\r\n                         }\r\n                         if (!$(control).hasClass(\"rightItemActive");
#nullable restore
#line 618 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                    Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\")) {\r\n                             $(control).addClass(\"rightItemActive");
#nullable restore
#line 619 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                            Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\");\r\n                             $($(control).find(\"i\")[0]).addClass(\"glyphicon-check\");\r\n                             $($(control).find(\"i\")[0]).removeClass(\"glyphicon-unchecked\");\r\n                         } else {\r\n                              $(control).removeClass(\"rightItemActive");
#nullable restore
#line 623 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                  Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\");\r\n                             $($(control).find(\"i\")[0]).removeClass(\"glyphicon-check\");\r\n                             $($(control).find(\"i\")[0]).addClass(\"glyphicon-unchecked\");\r\n                         }\r\n                     }\r\n\r\n                    function escapeHtml");
#nullable restore
#line 628 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                     Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"(html) { //escape html values
                        var text = document.createTextNode(html);
                        var p = document.createElement('p');
                        p.appendChild(text);
                        return p.innerHTML;
                    }
                    function hideAllButtons");
#nullable restore
#line 633 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                     Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("() {\r\n                        //hide add buttons\r\n                        $(\"#btnAddSelected");
#nullable restore
#line 635 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                        Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").hide();\r\n                        $(\"#btnAddAll");
#nullable restore
#line 636 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                   Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").hide();\r\n                        //hide also break line\r\n                        $(\"#br");
#nullable restore
#line 638 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                 Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").hide();\r\n                        //hide remove items\r\n                        $(\"#btnRemoveSelected");
#nullable restore
#line 640 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                          Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").hide();\r\n                        $(\"#btnRemoveAll");
#nullable restore
#line 641 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                      Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").hide();\r\n                        //set margin to be at the middle\r\n                        $(\"#ADUS_");
#nullable restore
#line 643 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("_ButtonsActions\").css(\"margin-top\", \"11em\");\r\n                    }\r\n\r\n                    function OnCurrentPage");
#nullable restore
#line 646 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                       Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"() {
                        var pages = $("".pgrp.current"");
                        var isCurrent = false;
                        for (var i = 0; i < pages.length; i++) {
                            var currentPage = pages[i];
                            var groupId = currentPage.attributes[""data-pgid""].value;
                            var paramGroupId = """";
");
#nullable restore
#line 652 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                             if (Model.IdWfParameterGroup.HasValue)
                            {

#line default
#line hidden
#nullable disable

            WriteLiteral("\r\n                            paramGroupId = ");
#nullable restore
#line 654 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                       Write(Model.IdWfParameterGroup);

#line default
#line hidden
#nullable disable
            WriteLiteral(";\r\n                               ");
#nullable restore
#line 655 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                    
                            }

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                            if (groupId == paramGroupId) {
                                isCurrent = true;
                                break;
                            }
                        }
                        return isCurrent;
                    }
                    var initialButtonLoader");
#nullable restore
#line 663 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                     Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("= \"\";\r\n                 //fill the preselected values as they are without cross matching\r\n                   function fillPreselectedValue");
#nullable restore
#line 665 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                            Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"() {
                            var escapeHtmlEntitiesDefaultValue = """);
#nullable restore
#line 666 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                Write(System.Web.HttpUtility.JavaScriptStringEncode(Model.DefaultValue?.ToString().EscapeCharacters()));

#line default
#line hidden
#nullable disable
            WriteLiteral(@""";
                            var escapeHtmlEntitiesDefaultSeparator = """);
#nullable restore
#line 667 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                     Write(Constants.DefaultSeparator);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""";
                            var preselectedValues = escapeHtmlEntitiesDefaultValue.split(escapeHtmlEntitiesDefaultSeparator);
                            var rightPanelContent = """";
                            preselectedValues = preselectedValues.sort();
                            if (""");
#nullable restore
#line 670 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                             Write(isDuplicatesMode.ToString().ToLower());

#line default
#line hidden
#nullable disable
            WriteLiteral(@""" !== ""true"") { //if doesnt allow duplicates will return the distinct values 
                                preselectedValues = preselectedValues.filter(uniqueValues);
                            }

                            var displaySentValueSeparator = """);
#nullable restore
#line 674 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                        Write(sendDisplayedValueSeparator);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""";
                            for (var orderIndex = 0; orderIndex < preselectedValues.length; orderIndex++) {
                                if (preselectedValues[orderIndex].trim() != """") {
                                    var presItem = preselectedValues[orderIndex];
                                    var itemValue = escape(parseHtmlEntities(presItem));
                                    var itemDisplay = escape(parseHtmlEntities(presItem));
                                    if (displaySentValueSeparator !== undefined && displaySentValueSeparator.toLowerCase().trim() !== """") {
                                        if (presItem.indexOf(displaySentValueSeparator) >= 0) {
                                            var itemDisplaySplit = presItem.split(displaySentValueSeparator)[0];
                                            var itemValueSplit = presItem.split(displaySentValueSeparator)[1];
                                            //escape the values to be added in the attributes
    ");
            WriteLiteral("                                        itemDisplay = escape(parseHtmlEntities(itemDisplaySplit));\r\n                                            itemValue = escape(parseHtmlEntities(itemValueSplit));\r\n                                        }\r\n                                    }\r\n\r\n                                    rightPanelContent += \" <li order-index=\" + orderIndex + \" class=\'list-group-item\' title=\'\" + itemValue+\"\' item-display=\'\" + itemDisplay + \"\' item-value=\'\" + itemValue + \"\' onclick=\'selectRightItem");
#nullable restore
#line 687 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                                                                                                                                                                                                                                     Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("(this)\'><i class=\'glyphicon glyphicon-unchecked\'></i>&nbsp;\" + escapeHtml");
            Write(Model.Id);
            WriteLiteral("(unescape(itemDisplay)) + \"</li>\";\r\n                                }\r\n                       }\r\n                       //check for empty values\r\n                       preselectedValues = preselectedValues.filter((value) => {\r\n                           return value !== null && value !== undefined && value.trim() !== \"\";\r\n                       });\r\n                       if (\"");
#nullable restore
#line 693 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                        Write(isSingleSelectionMode.ToString().ToLower());

#line default
#line hidden
#nullable disable
            WriteLiteral("\" === \"true\") {\r\n                           hideAllButtons");
#nullable restore
#line 694 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                    Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"();
                           if (preselectedValues.length > 0) {
                               //show only the remove button because we have items in the right panel
                               toggleRemoveAddButtons");
#nullable restore
#line 697 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"(false);
                           } else {
                               //show only the add button because we have no items in the right panel
                               toggleRemoveAddButtons");
#nullable restore
#line 700 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"(true);
                           }
                       }
                       $(""#ADUS_");
#nullable restore
#line 703 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("_RightPanelContent\").append(rightPanelContent);\r\n                       getSelectedItems");
#nullable restore
#line 704 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                 Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("();\r\n                       CheckDependencies(document.getElementById(\'vl_");
#nullable restore
#line 705 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                           Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\') == \"\" ? \" \" : document.getElementById(\'vl_");
#nullable restore
#line 705 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                                                                            Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\'), ");
#nullable restore
#line 705 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                                                                                                 Write(ViewData["triggerOnEmpty"].ToString().ToLower());

#line default
#line hidden
#nullable disable
            WriteLiteral(@");
                    }

                    $(document).ready(function () {

                        initialButtonLoader");
#nullable restore
#line 709 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                         Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(" = $(\"#btnSearchADUS");
#nullable restore
#line 709 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                         Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").html();\r\n                        if (crossMatchEnabled");
#nullable restore
#line 710 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                          Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("==false) {\r\n                            fillPreselectedValue");
#nullable restore
#line 711 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                          Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("();\r\n                        }\r\n\r\n                        if (\"");
#nullable restore
#line 714 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                         Write(autoSearch.ToString().ToLower());

#line default
#line hidden
#nullable disable
            WriteLiteral("\"==\"true\" || crossMatchEnabled");
#nullable restore
#line 714 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                           Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(") {\r\n                            searchObjectSelector");
#nullable restore
#line 715 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("();\r\n                        }\r\n                        if (\"");
#nullable restore
#line 717 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                         Write(isSingleSelectionMode.ToString().ToLower());

#line default
#line hidden
#nullable disable
            WriteLiteral("\" == \"true\" && crossMatchEnabled");
#nullable restore
#line 717 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                          Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(") {\r\n                            hideAllButtons");
#nullable restore
#line 718 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                    Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("();\r\n                            toggleRemoveAddButtons");
#nullable restore
#line 719 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("(true);\r\n                        }\r\n");
#nullable restore
#line 721 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                           if (!string.IsNullOrWhiteSpace(Model.DefaultValue?.ToString()))
                            {
#line default
#line hidden
#nullable disable

            WriteLiteral("\r\n                            var escapeHtmlEntitiesDefaultValue = \"");
#nullable restore
#line 723 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                Write(System.Web.HttpUtility.JavaScriptStringEncode(Model.DefaultValue?.ToString().EscapeCharacters()));

#line default
#line hidden
#nullable disable
            WriteLiteral(@""";
                            var escapeHtmlEntitiesDefaultSeparator = """);
#nullable restore
#line 724 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                     Write(Constants.DefaultSeparator);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""";
                            var preselectedValues = escapeHtmlEntitiesDefaultValue.split(escapeHtmlEntitiesDefaultSeparator);
                            if (""");
#nullable restore
#line 726 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                             Write(autoSearch);

#line default
#line hidden
#nullable disable
            WriteLiteral("\".toLocaleLowerCase() == \"true\" || crossMatchEnabled");
#nullable restore
#line 726 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                                  Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@") {
                               //preselectedValues = getSentValuesFromItems");
#nullable restore
#line 727 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                           Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("(preselectedValues);\r\n                               searchObjectSelector");
#nullable restore
#line 728 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("(false, preselectedValues); //check of preselection after we have the available values\r\n                             }\r\n                            ");
#nullable restore
#line 730 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                        }

#line default
#line hidden
#nullable disable
            WriteLiteral("                          //save the current selected items to be available for trigger dependency\r\n                         updateObjectSelectorSelectedItem");
#nullable restore
#line 732 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                     Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("();\r\n                         if (OnCurrentPage");
#nullable restore
#line 733 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"()) {
                                ValidateMinMax");
#nullable restore
#line 734 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                      Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"();
                            }
                           $(""#prevButton"").click(function() {
                           if (OnCurrentPage");
#nullable restore
#line 736 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                      Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"()) {
                                  ValidateMinMax");
#nullable restore
#line 737 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                         Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"();
                               }
                            });

                        $(""#nextButton"").click(function() {
                         if(OnCurrentPage");
#nullable restore
#line 741 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                    Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"()) {
                                ValidateMinMax");
#nullable restore
#line 742 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                      Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"();
                           }
                        });
                      
                          //add the custom label design
                        addCustomStyleLabel("".object-selector-custom-design"", true);
                        });


    </script>
");
#nullable restore
#line 750 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
     


#line default
#line hidden
#nullable disable

            WriteLiteral("<li class=\"list-group-item object-selector-custom-design\"");
            BeginWriteAttribute("id", " id=\"", 41614, "\"", 41638, 2);
            WriteAttributeValue("", 41619, "paramList_", 41619, 10, true);
#nullable restore
#line 752 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 41629, Model.Id, 41629, 9, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" ");
#nullable restore
#line 752 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
if (Model.Config.Any(x => x.Name.Equals("VisibilityExpression") && x.Value != ""))
{

#line default
#line hidden
#nullable disable

            WriteLiteral(" style=\"display:none\" ");
#nullable restore
#line 752 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                                       
}

#line default
#line hidden
#nullable disable
            WriteLiteral(">\r\n\r\n");
#nullable restore
#line 754 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
     if (Model.Config.Any(x => x.Name.Equals("Regex")))
    {

#line default
#line hidden
#nullable disable

            WriteLiteral(@"        <script type=""text/javascript"">

            $(document).ready(function () {
             var regexMessage = """);
#nullable restore
#line 758 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                             Write(regexMessage);

#line default
#line hidden
#nullable disable
            WriteLiteral("\"\r\n\r\n");
#nullable restore
#line 760 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                var context = HttpContextAccessor.HttpContext;
                var culture = context.Request.Cookies["_culture"];
                if (culture == "c=de-DE|uic=de-DE")
                {

#line default
#line hidden
#nullable disable

            WriteLiteral("                                ");
            WriteLiteral(" regexMessage = \"Eingabe stimmt nicht mit der Vorgabe überein\";\r\n");
#nullable restore
#line 763 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                }
                var customMessageItem = Model.Config.FirstOrDefault(o => o.Name == "CustomRegexMessage");
                if (customMessageItem != null)
                {

#line default
#line hidden
#nullable disable

            WriteLiteral("                               ");
            WriteLiteral(" regexMessage = \'");
#nullable restore
#line 767 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                             Write(customMessageItem.Value);

#line default
#line hidden
#nullable disable
            WriteLiteral("\';\r\n");
#nullable restore
#line 768 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                }

#line default
#line hidden
#nullable disable

            WriteLiteral("\r\n                $.validator.addMethod(\"regex_");
#nullable restore
#line 770 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                    Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""", function (value, element) {
                    var re = XRegExp(parseHtmlEntities(ReplaceUmlauts('");
#nullable restore
#line 771 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                 Write(Model.Config.Where(o => o.Name == "Regex").First().Value.Replace(@"\", @"\\"));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"'))); 
                    return this.optional(element) || re.test(value);
                }, regexMessage);


            });

        </script>
");
#nullable restore
#line 777 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
    }
    else
    {

#line default
#line hidden
#nullable disable

            WriteLiteral(@"        <script type=""text/javascript"">
            $(document).ready(function () {
                $.validator.addMethod(""regex_");
#nullable restore
#line 781 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                    Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\", function(value, element) {\r\n                    return true;\r\n                }, \'\');\r\n            });\r\n        </script>\r\n");
#nullable restore
#line 786 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
    }

#line default
#line hidden
#nullable disable

            WriteLiteral(@"
    <div class=""form-group parameter-main-wrapper"">

        <div class=""col-lg-12"">
            <label class=""control-label"">");
#nullable restore
#line 790 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                    Write(Model.DisplayName);

#line default
#line hidden
#nullable disable
            WriteLiteral("</label>\r\n\r\n");
#nullable restore
#line 792 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
             if (Model.IsOptional)
            {

#line default
#line hidden
#nullable disable

            WriteLiteral("(");
#nullable restore
#line 794 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                 Write(RALVIDOR.Flowster.Web.Resources.Tasks.Optional);

#line default
#line hidden
#nullable disable
            WriteLiteral(")");
#nullable restore
#line 794 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                }

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n            <button type=\"button\"");
            BeginWriteAttribute("onclick", " onclick=\"", 43800, "\"", 43892, 3);
            WriteAttributeValue("", 43810, "triggerDependencyCheck($(this),", 43810, 31, true);
#nullable restore
#line 795 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue(" ", 43841, ((ViewDataDictionary)ViewData)["triggerOnEmpty"].ToString().ToLower(), 43842, 48, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 43890, ");", 43890, 2, true);
            EndWriteAttribute();
            WriteLiteral(" class=\"btn btn-custom-style btn-xs dep-trigger hide\"><span class=\"glyphicon glyphicon-refresh\"></span></button>\r\n        </div>\r\n        <div class=\"col-lg-12\">\r\n            ");
#nullable restore
#line 797 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
       Write(Html.Raw(Model.Description));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n        </div>\r\n        <div");
            BeginWriteAttribute("class", " class=\"", 44126, "\"", 44208, 3);
            WriteAttributeValue("", 44134, "col-lg-12", 44134, 9, true);
            WriteAttributeValue(" ", 44143, "parameter-wrapper", 44144, 18, true);
#nullable restore
#line 798 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue(" ", 44161, Model.Dependents.Any() ? "hasDependencies" : "", 44162, 46, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(">\r\n            <span");
            BeginWriteAttribute("id", " id=\"", 44229, "\"", 44256, 2);
            WriteAttributeValue("", 44234, "scriptError", 44234, 11, true);
#nullable restore
#line 799 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 44245, Model.Id, 44245, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" style=\"color:red;\"></span>\r\n");
#nullable restore
#line 800 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
            if (hasMinMax)
            {
                if (minAllowedSelection != -1 && !(maxAllowedSelection == -1))
                {

#line default
#line hidden
#nullable disable

            WriteLiteral("\r\n                        <span class=\"pull-left\"><small>");
#nullable restore
#line 805 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                   Write(string.Format(searchString, minAllowedSelection, maxAllowedSelection));

#line default
#line hidden
#nullable disable
            WriteLiteral("&nbsp;</small><br /></span>\r\n                    ");
#nullable restore
#line 806 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                }
                if (minAllowedSelection == -1 && !(maxAllowedSelection == -1))
                {

#line default
#line hidden
#nullable disable

            WriteLiteral("\r\n                        <span class=\"pull-left\"><small>");
#nullable restore
#line 809 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                   Write(string.Format(maxString, maxAllowedSelection));

#line default
#line hidden
#nullable disable
            WriteLiteral("&nbsp;</small></span>\r\n                    ");
#nullable restore
#line 810 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                }
                if (minAllowedSelection != -1 && maxAllowedSelection == -1)
                {

#line default
#line hidden
#nullable disable

            WriteLiteral("\r\n                        <span class=\"pull-left\"><small>");
#nullable restore
#line 813 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                   Write(string.Format(minString, minAllowedSelection));

#line default
#line hidden
#nullable disable
            WriteLiteral("&nbsp;</small></span>\r\n                    ");
#nullable restore
#line 814 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                }

#line default
#line hidden
#nullable disable

            WriteLiteral("                <br />\r\n");
#nullable restore
#line 816 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
            }

#line default
#line hidden
#nullable disable

            WriteLiteral("            <span");
            BeginWriteAttribute("id", " id=\"", 45221, "\"", 45250, 2);
            WriteAttributeValue("", 45226, "errorInterval", 45226, 13, true);
#nullable restore
#line 817 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 45239, Model.Id, 45239, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("class", " class=\"", 45251, "\"", 45301, 2);
            WriteAttributeValue("", 45259, "errorMinMax", 45259, 11, true);
#nullable restore
#line 817 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 45270, Model.IdWfParameterGroup.GetValueOrDefault(-1), 45270, 31, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" style=\"display:none;color:red\"><small>");
#nullable restore
#line 817 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                                                                                                        Write(errorNumeric);

#line default
#line hidden
#nullable disable
            WriteLiteral("</small></span>\r\n            <input type=\"hidden\"");
            BeginWriteAttribute("value", " value=\"", 45415, "\"", 45438, 1);
#nullable restore
#line 818 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 45423, Model.Adusprop, 45423, 15, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("name", " name=\"", 45439, "\"", 45462, 2);
            WriteAttributeValue("", 45446, "prop_", 45446, 5, true);
#nullable restore
#line 818 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 45451, Model.Name, 45451, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("id", " id=\"", 45463, "\"", 45484, 2);
            WriteAttributeValue("", 45468, "prop_", 45468, 5, true);
#nullable restore
#line 818 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 45473, Model.Name, 45473, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" />\r\n            <input type=\"hidden\"");
            BeginWriteAttribute("value", " value=\"", 45522, "\"", 45545, 1);
#nullable restore
#line 819 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 45530, Model.Adfilter, 45530, 15, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("name", " name=\"", 45546, "\"", 45573, 2);
            WriteAttributeValue("", 45553, "adfilter_", 45553, 9, true);
#nullable restore
#line 819 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 45562, Model.Name, 45562, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("id", " id=\"", 45574, "\"", 45599, 2);
            WriteAttributeValue("", 45579, "adfilter_", 45579, 9, true);
#nullable restore
#line 819 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 45588, Model.Name, 45588, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" />\r\n            <input type=\"hidden\"");
            BeginWriteAttribute("value", " value=\"", 45637, "\"", 45656, 1);
#nullable restore
#line 820 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 45645, Model.Ldap, 45645, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("name", " name=\"", 45657, "\"", 45680, 2);
            WriteAttributeValue("", 45664, "ldap_", 45664, 5, true);
#nullable restore
#line 820 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 45669, Model.Name, 45669, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("id", " id=\"", 45681, "\"", 45702, 2);
            WriteAttributeValue("", 45686, "ldap_", 45686, 5, true);
#nullable restore
#line 820 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 45691, Model.Name, 45691, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" />\r\n            <input type=\"hidden\"");
            BeginWriteAttribute("value", " value=\"", 45740, "\"", 45757, 1);
#nullable restore
#line 821 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 45748, Model.Id, 45748, 9, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("name", " name=\"", 45758, "\"", 45785, 2);
            WriteAttributeValue("", 45765, "selParId_", 45765, 9, true);
#nullable restore
#line 821 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 45774, Model.Name, 45774, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("id", " id=\"", 45786, "\"", 45811, 2);
            WriteAttributeValue("", 45791, "selParId_", 45791, 9, true);
#nullable restore
#line 821 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 45800, Model.Name, 45800, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" />\r\n            <input type=\"hidden\"");
            BeginWriteAttribute("value", " value=\"", 45849, "\"", 45868, 1);
#nullable restore
#line 822 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 45857, Model.Name, 45857, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("name", " name=\"", 45869, "\"", 45887, 1);
#nullable restore
#line 822 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 45876, Model.Name, 45876, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("id", " id=\"", 45888, "\"", 45904, 1);
#nullable restore
#line 822 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 45893, Model.Name, 45893, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" />\r\n            <input type=\"hidden\"");
            BeginWriteAttribute("value", " value=\"", 45942, "\"", 45996, 1);
#nullable restore
#line 823 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 45950, ParameterHelper.GetValueFromConfig(Model, "DisplayADProperty"), 45950, 46, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("name", " name=\"", 45997, "\"", 46027, 2);
            WriteAttributeValue("", 46004, "displayProp_", 46004, 12, true);
#nullable restore
#line 823 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 46016, Model.Name, 46016, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("id", " id=\"", 46028, "\"", 46056, 2);
            WriteAttributeValue("", 46033, "displayProp_", 46033, 12, true);
#nullable restore
#line 823 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 46045, Model.Name, 46045, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" />\r\n            <input type=\"text\" style=\"visibility:hidden\"");
            BeginWriteAttribute("class", " class=\"", 46118, "\"", 46201, 4);
            WriteAttributeValue("", 46126, "thevalue", 46126, 8, true);
            WriteAttributeValue(" ", 46134, "regex_", 46135, 7, true);
#nullable restore
#line 824 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 46141, Model.Name, 46141, 11, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue(" ", 46152, visibilityExpression ? "ignoreValidation" : "", 46153, 48, false);
            EndWriteAttribute();
            BeginWriteAttribute("name", " name=\"", 46202, "\"", 46223, 2);
            WriteAttributeValue("", 46209, "vl_", 46209, 3, true);
#nullable restore
#line 824 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 46212, Model.Name, 46212, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("id", " id=\"", 46224, "\"", 46243, 2);
            WriteAttributeValue("", 46229, "vl_", 46229, 3, true);
#nullable restore
#line 824 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 46232, Model.Name, 46232, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" ");
#nullable restore
#line 824 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                                                                                                                                          if (!Model.IsOptional)
            {

#line default
#line hidden
#nullable disable

            WriteLiteral(" required");
#nullable restore
#line 824 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                                                         }

#line default
#line hidden
#nullable disable

            WriteLiteral(" data-id=\"");
#nullable restore
#line 824 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                                                                                                Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\" data-pgid=\"");
#nullable restore
#line 824 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                                                                                                                      Write(Model.IdWfParameterGroup);

#line default
#line hidden
#nullable disable
            WriteLiteral("\" data-dependson=\"");
#nullable restore
#line 824 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                                                                                                                                                      Write(string.Join(",", Model.DependsOn.Select(p => string.Format("{0}", p.Key.ToString())).ToArray()));

#line default
#line hidden
#nullable disable
            WriteLiteral("\" data-dependencies=\"");
#nullable restore
#line 824 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                                                                                                                                                                                                          Write(string.Join<int>(",", Model.Dependents.Select(x => x.Key)));

#line default
#line hidden
#nullable disable
            WriteLiteral("\" />\r\n\r\n            <div class=\"row\">\r\n                <div class=\"col-md-offset-1\">\r\n\r\n                    <div class=\"col-md-9 col-xs-9\">\r\n                        <input type=\"text\" class=\"form-control input-sm\"");
            BeginWriteAttribute("id", " id=\"", 46756, "\"", 46782, 2);
            WriteAttributeValue("", 46761, "searchAD", 46761, 8, true);
#nullable restore
#line 829 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 46769, Model.Name, 46769, 13, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("onkeyup", " onkeyup=\"", 46783, "\"", 46871, 5);
            WriteAttributeValue("", 46793, "event.keyCode", 46793, 13, true);
            WriteAttributeValue(" ", 46806, "===", 46807, 4, true);
            WriteAttributeValue(" ", 46810, "13?searchObjectSelector", 46811, 24, true);
#nullable restore
#line 829 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 46834, Model.Id, 46834, 11, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 46845, "():event.preventDefault();", 46845, 26, true);
            EndWriteAttribute();
            WriteLiteral(" />\r\n                    </div>\r\n                    <div class=\"col-md-3 col-xs-3\">\r\n                        <button class=\"btn btn-view-custom-style btn-sm\" style=\"width:100%;min-width:fit-content\" type=\"button\"");
            BeginWriteAttribute("id", " id=\"", 47085, "\"", 47114, 2);
            WriteAttributeValue("", 47090, "btnSearchADUS", 47090, 13, true);
#nullable restore
#line 830 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 47103, Model.Id, 47103, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("onclick", " onclick=\"", 47115, "\"", 47158, 3);
            WriteAttributeValue("", 47125, "searchObjectSelector", 47125, 20, true);
#nullable restore
#line 830 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 47145, Model.Id, 47145, 11, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 47156, "()", 47156, 2, true);
            EndWriteAttribute();
            WriteLiteral("><i class=\"glyphicon glyphicon-search\"></i>&nbsp;<span style=\"text-align:center\">");
#nullable restore
#line 830 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                                                                                                                       Write(tsActionButtonSearch);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"</span> </button>
                    </div>
                </div>
            </div>
            <br />

            <div class=""row"">
                <div class=""col-md-offset-1"">
                    <div class=""col-md-5 col-xs-5"">
                        <div class=""panel panel-default"">
                            <div class=""panel-heading""> ");
#nullable restore
#line 840 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                  Write(tsListBoxLeftHeader);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"</div>
                            <div class=""panel-body"">
                                <div");
            BeginWriteAttribute("id", " id=\"", 47722, "\"", 47753, 3);
            WriteAttributeValue("", 47727, "ADUS_", 47727, 5, true);
#nullable restore
#line 843 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 47732, Model.Id, 47732, 11, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 47743, "_LeftPanel", 47743, 10, true);
            EndWriteAttribute();
            WriteLiteral(" style=\"height:300px;overflow-y:auto;\">\r\n                                    <ul class=\"list-group\"");
            BeginWriteAttribute("id", " id=\"", 47853, "\"", 47891, 3);
            WriteAttributeValue("", 47858, "ADUS_", 47858, 5, true);
#nullable restore
#line 844 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 47863, Model.Id, 47863, 11, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 47874, "_LeftPanelContent", 47874, 17, true);
            EndWriteAttribute();
            WriteLiteral(@"></ul>
                                </div>
                            </div>
                        </div>
                    </div>
                    <div class=""col-md-2 col-xs-2"">
                        <div");
            BeginWriteAttribute("id", " id=\"", 48117, "\"", 48153, 3);
            WriteAttributeValue("", 48122, "ADUS_", 48122, 5, true);
#nullable restore
#line 849 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 48127, Model.Id, 48127, 11, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 48138, "_ButtonsActions", 48138, 15, true);
            EndWriteAttribute();
            WriteLiteral(" style=\"margin-top:7em\">\r\n                            <div");
            BeginWriteAttribute("id", " id=\"", 48212, "\"", 48249, 3);
            WriteAttributeValue("", 48217, "ADUS_", 48217, 5, true);
#nullable restore
#line 850 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 48222, Model.Id, 48222, 11, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 48233, "_ButtonsSelected", 48233, 16, true);
            EndWriteAttribute();
            WriteLiteral(">\r\n                                <button class=\"btn btn-sm btn-custom-style\" type=\"button\"");
            BeginWriteAttribute("title", " title=\"", 48342, "\"", 48366, 1);
#nullable restore
#line 851 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 48350, tsActionButtonAdd, 48350, 16, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("onclick", " onclick=\"", 48367, "\"", 48448, 6);
            WriteAttributeValue("", 48377, "addSelected", 48377, 11, true);
#nullable restore
#line 851 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 48388, Model.Id, 48388, 11, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 48399, "(),", 48399, 3, true);
            WriteAttributeValue(" ", 48402, "updateObjectSelectorSelectedItem", 48403, 33, true);
#nullable restore
#line 851 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 48435, Model.Id, 48435, 11, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 48446, "()", 48446, 2, true);
            EndWriteAttribute();
            BeginWriteAttribute("id", " id=\"", 48449, "\"", 48479, 2);
            WriteAttributeValue("", 48454, "btnAddSelected", 48454, 14, true);
#nullable restore
#line 851 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 48468, Model.Id, 48468, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" style=\"margin-bottom:5px;width:100%;min-width:fit-content;\"><i style=\"text-align:center\" class=\"glyphicon glyphicon-chevron-right\"></i></button>\r\n                                <button class=\"btn btn-sm btn-custom-style\" type=\"button\"");
            BeginWriteAttribute("onclick", " onclick=\"", 48716, "\"", 48792, 6);
            WriteAttributeValue("", 48726, "addAll", 48726, 6, true);
#nullable restore
#line 852 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 48732, Model.Id, 48732, 11, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 48743, "(),", 48743, 3, true);
            WriteAttributeValue(" ", 48746, "updateObjectSelectorSelectedItem", 48747, 33, true);
#nullable restore
#line 852 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 48779, Model.Id, 48779, 11, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 48790, "()", 48790, 2, true);
            EndWriteAttribute();
            BeginWriteAttribute("title", " title=\"", 48793, "\"", 48812, 1);
#nullable restore
#line 852 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 48801, tsActionButtonAddAll, 48801, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("id", " id=\"", 48813, "\"", 48838, 2);
            WriteAttributeValue("", 48818, "btnAddAll", 48818, 9, true);
#nullable restore
#line 852 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 48827, Model.Id, 48827, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(@" style=""margin-bottom:5px;width:100%;min-width:fit-content;""><i style=""text-align:center"" class=""glyphicon glyphicon-forward""></i></button>
                            </div>
                            <span");
            BeginWriteAttribute("id", " id=\"", 49049, "\"", 49067, 2);
            WriteAttributeValue("", 49054, "br", 49054, 2, true);
#nullable restore
#line 854 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 49056, Model.Id, 49056, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("><br /></span>\r\n                            <div");
            BeginWriteAttribute("id", " id=\"", 49116, "\"", 49148, 3);
            WriteAttributeValue("", 49121, "ADUS_", 49121, 5, true);
#nullable restore
#line 855 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 49126, Model.Id, 49126, 11, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 49137, "_ButtonsAll", 49137, 11, true);
            EndWriteAttribute();
            WriteLiteral(">\r\n                                <button class=\"btn btn-sm btn-danger-custom-style\" type=\"button\"");
            BeginWriteAttribute("id", " id=\"", 49248, "\"", 49281, 2);
            WriteAttributeValue("", 49253, "btnRemoveSelected", 49253, 17, true);
#nullable restore
#line 856 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 49270, Model.Id, 49270, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("title", " title=\"", 49282, "\"", 49309, 1);
#nullable restore
#line 856 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 49290, tsActionRemoveSelected, 49290, 19, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("onclick", " onclick=\"", 49310, "\"", 49394, 6);
            WriteAttributeValue("", 49320, "removeSelected", 49320, 14, true);
#nullable restore
#line 856 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 49334, Model.Id, 49334, 11, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 49345, "(),", 49345, 3, true);
            WriteAttributeValue(" ", 49348, "updateObjectSelectorSelectedItem", 49349, 33, true);
#nullable restore
#line 856 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 49381, Model.Id, 49381, 11, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 49392, "()", 49392, 2, true);
            EndWriteAttribute();
            WriteLiteral(" style=\"margin-bottom:5px;width:100%;min-width:fit-content;\"><i style=\"text-align:center\" class=\"glyphicon glyphicon-chevron-left\"></i></button>\r\n                                <button class=\"btn btn-sm btn-danger-custom-style\" type=\"button\"");
            BeginWriteAttribute("id", " id=\"", 49637, "\"", 49665, 2);
            WriteAttributeValue("", 49642, "btnRemoveAll", 49642, 12, true);
#nullable restore
#line 857 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 49654, Model.Id, 49654, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("title", " title=\"", 49666, "\"", 49688, 1);
#nullable restore
#line 857 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 49674, tsActionRemoveAll, 49674, 14, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("onclick", " onclick=\"", 49689, "\"", 49768, 6);
            WriteAttributeValue("", 49699, "removeAll", 49699, 9, true);
#nullable restore
#line 857 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 49708, Model.Id, 49708, 11, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 49719, "(),", 49719, 3, true);
            WriteAttributeValue(" ", 49722, "updateObjectSelectorSelectedItem", 49723, 33, true);
#nullable restore
#line 857 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 49755, Model.Id, 49755, 11, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 49766, "()", 49766, 2, true);
            EndWriteAttribute();
            WriteLiteral(@" style=""margin-bottom:5px;width:100%;min-width:fit-content;""><i style=""text-align:center"" class=""glyphicon glyphicon-backward""></i></button>
                            </div>
                        </div>
                    </div>
                    <div class=""col-md-5 col-xs-5"">
                        <div class=""panel panel-default"">
                            <div class=""panel-heading""> ");
#nullable restore
#line 863 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
                                                  Write(tsListBoxRightHeader);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"</div>
                            <div class=""panel-body"">
                                <div");
            BeginWriteAttribute("id", " id=\"", 50286, "\"", 50318, 3);
            WriteAttributeValue("", 50291, "ADUS_", 50291, 5, true);
#nullable restore
#line 866 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 50296, Model.Id, 50296, 11, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 50307, "_RightPanel", 50307, 11, true);
            EndWriteAttribute();
            WriteLiteral(" style=\"height:300px;overflow-y:auto;\">\r\n                                    <ul class=\"list-group\"");
            BeginWriteAttribute("id", " id=\"", 50418, "\"", 50457, 3);
            WriteAttributeValue("", 50423, "ADUS_", 50423, 5, true);
#nullable restore
#line 867 "E:\P3\Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Parameters\ADUS.cshtml"
WriteAttributeValue("", 50428, Model.Id, 50428, 11, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 50439, "_RightPanelContent", 50439, 18, true);
            EndWriteAttribute();
            WriteLiteral(@"></ul>
                                </div>
                            </div>
                        </div>
                    </div>
                </div>
            </div>


");
            WriteLiteral("\r\n        </div>\r\n\r\n    </div>\r\n</li>");
        }
        #pragma warning restore 1998
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Http.IHttpContextAccessor HttpContextAccessor { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto> Html { get; private set; }
    }
}
#pragma warning restore 1591
