/*
 * Renders a modal dialog for arranging a workflow's parameters into rows of one to three cells per
 * parameter group, writing its script, styles and markup as literal text with three localized
 * strings between them. In the browser, document ready starts fillCustomGUIContent, which loads
 * the saved configuration and then calls getGUIGroups. getGUIGroups lists the groups and clicks
 * the first link, and that loads the group's parameters and builds rows through guiRow and
 * getParameterGUIValue. Every layout edit ends in saveCurrentGUIConfiguration, which rewrites the
 * selected group's rows inside the shared customGUIConfiguration object. applyConfiguration posts
 * that object, and the modal closes only on a truthy reply.
 */
namespace AspNetCore
{
    #line hidden
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.Localization;
    
    #line 1 "C:\Workshop\L2\develop (1)\InvoiceRecognition\InvoiceRecognition.WorkflowValidation.Web\Views\_ViewImports.cshtml"
    
    #line default
    #line hidden
    
    #line 2 "C:\Workshop\L2\develop (1)\InvoiceRecognition\InvoiceRecognition.WorkflowValidation.Web\Views\_ViewImports.cshtml"
    using Microsoft.AspNetCore.Http.Extensions;
    
    #line default
    #line hidden
    #line 3 "C:\Workshop\L2\develop (1)\InvoiceRecognition\InvoiceRecognition.WorkflowValidation.Web\Views\_ViewImports.cshtml"
    using Microsoft.AspNetCore.Identity;
    
    #line default
    #line hidden
    
    #line 4 "C:\Workshop\L2\develop (1)\InvoiceRecognition\InvoiceRecognition.WorkflowValidation.Web\Views\_ViewImports.cshtml"
    
    #line default
    #line hidden
    
    #line 5 "C:\Workshop\L2\develop (1)\InvoiceRecognition\InvoiceRecognition.WorkflowValidation.Web\Views\_ViewImports.cshtml"
    
    #line default
    #line hidden
    
    #line 6 "C:\Workshop\L2\develop (1)\InvoiceRecognition\InvoiceRecognition.WorkflowValidation.Web\Views\_ViewImports.cshtml"
    using System.Security.Claims;
    
    #line default
    #line hidden
    
    #line 7 "C:\Workshop\L2\develop (1)\InvoiceRecognition\InvoiceRecognition.WorkflowValidation.Web\Views\_ViewImports.cshtml"
    
    #line default
    #line hidden
    
    #line 8 "C:\Workshop\L2\develop (1)\InvoiceRecognition\InvoiceRecognition.WorkflowValidation.Web\Views\_ViewImports.cshtml"
    
    #line default
    #line hidden
    
    #line 9 "C:\Workshop\L2\develop (1)\InvoiceRecognition\InvoiceRecognition.WorkflowValidation.Web\Views\_ViewImports.cshtml"
    
    #line default
    #line hidden
    
    #line 10 "C:\Workshop\L2\develop (1)\InvoiceRecognition\InvoiceRecognition.WorkflowValidation.Web\Views\_ViewImports.cshtml"
    using System.Web;
    
    #line default
    #line hidden
    
    #line 11 "C:\Workshop\L2\develop (1)\InvoiceRecognition\InvoiceRecognition.WorkflowValidation.Web\Views\_ViewImports.cshtml"
    using RALVIDOR.Flowster.Web;
    
    #line default
    #line hidden
    using RALVIDOR.Flowster.Web.Controllers;
    using Web.Services;
    using Newtonsoft.Json;
    
    #line default
    #line hidden
    /// <summary>
    /// Each attribute pairs a SHA-256 checksum with one of the two Razor views this page is built
    /// from; the hash strings are opaque identifiers and carry no page content.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"fbaf563e41d40c7d3f346bfec2d6a8ace25ea7b9612e8292c795b55b3816a116", @"/Views/AdminHome/CustomGUIModal.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_AdminHome_CustomGUIModal : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Contains no await, so every Write and WriteLiteral call below runs in order and finishes
        /// before the returned task completes.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            // Opens a literal span: source offset 35, length 10953, literal flag true. The
            // matching EndContext comes just before the localized alert text is written.
            BeginContext(35, 10953, true);
            // selectedGUIGroup, guiParameters and customGUIConfiguration are shared by every
            // script function below. The -1 start value matches the group-id of the static
            // Unassigned Parameters link. fillCustomGUIContent builds the group list only inside
            // its success callback, so groups never render before the configuration arrives. That
            // callback replaces customGUIConfiguration with the response, so the fields set right
            // after the call survive only until the reply lands.
            WriteLiteral(@"
<script type=""text/javascript"">
    var selectedGUIGroup = -1;
    var guiParameters = [];
    var customGUIConfiguration = {};

    function fillCustomGUIContent() {
        $.ajax(
            {
                url: ""/AdminHome/GetCustomGUIConfiguration?timestampId="" + getWorkflowId(),
                cache: false,
                success: function (data) {
                    customGUIConfiguration = data;
                    getGUIGroups();
                }
            })
     }

    $(document).ready(function () {
      
        fillCustomGUIContent();
        customGUIConfiguration.timestampId = getWorkflowId();
        customGUIConfiguration.modalWidth = 80;
        customGUIConfiguration.groups = [];
        enableAdministratorCustomGUIResizable();
    });

    //build the custom gui by the number of rows and groupId
    function buildGUI(rowCounter, groupId) {
        for (var i = 0; i < rowCounter; i++) {
            $(""#rowGUIParameters"").append(guiRow(groupId));
      ");
            // buildGUI creates new cells and rows, so it must bind drag and drop and sorting again
            // afterwards; elements added later would otherwise ignore drags. applyConfiguration
            // sends the whole configuration as the form field content, and jQuery serializes
            // nested objects into bracketed keys. findNestedObj walks every nested value through
            // JSON.stringify's replacer and returns the last match by reference. Because it
            // returns the object itself and not a copy, assigning foundObj.rows changes
            // customGUIConfiguration directly.
            WriteLiteral(@"  }
        addDragAndDrop();
        addSortableList();
        enableAdministratorCustomGUIResizable();
    }

    //apply the current custom gui configuration
    function applyConfiguration() {
        $.ajax({
            url: ""/AdminHome/ApplyCustomGUIConfiguration"",
            cache: false,
            method: 'post',
            data: { content: customGUIConfiguration},
            success: function (result) {
                if (result) {
                    $(""#customGUIModal"").modal(""hide"")
                }
            }
        });
    }

    //find in the json object
    function findNestedObj(entireObj, keyToFind, valToFind) {
        let foundObj;
        JSON.stringify(entireObj, (_, nestedValue) => {
            if (nestedValue && nestedValue[keyToFind] === valToFind) {
                foundObj = nestedValue;
            }
            return nestedValue;
        });
        return foundObj;
    };

    //retrieve the parameters by group id
    function ");
            // getParametersByGroupId empties guiParameters and reloads them for selectedGUIGroup.
            // Each entry starts with displayed false, so getParameterGUIValue can hand out
            // parameters that have no saved place yet. rowIndex counts the returned items, so
            // buildGUI attempts one row per parameter. Rows that find nothing to show are skipped.
            // Ids go through parseInt here so that guiParameterInfoById can compare them with
            // parsed attribute strings.
            WriteLiteral(@"getParametersByGroupId() {
        var timestampId = getWorkflowId();
        guiParameters = [];
        var rowIndex=0;
        $.ajax({
            url: ""/AdminHome/GetParameters/?id="" + timestampId + ""&groupId="" + selectedGUIGroup+""&showAll=true&skipHiddens=true"", 
            cache: false,
            success: function (items) {
                $(items).each(function (index, item) {
                    rowIndex++;
                    guiParameters.push(
                        {
                            displayName: item.displayName,
                            type: item.controlType,
                            id: parseInt(item.id),
                            colOrderindex:0,
                            groupId: parseInt(selectedGUIGroup),
                            displayed:false
                        }
                    );
                });
                $(""#rowGUIParameters"").html("""");
                buildGUI(rowIndex,selectedGUIGroup);
                saveCurre");
            // Saving right after the build stores the layout just shown, including parameters
            // placed by the fallback. In addSortableList, stop renumbers row-order-index in DOM
            // order and saves again. saveCurrentGUIConfiguration reads rows in DOM order, so
            // dragging a row changes its stored orderIndex. Dragged parameters revert visually
            // because revert is true; the drop handler does the actual move.
            WriteLiteral(@"ntGUIConfiguration();
            }
        });
    }

    //apply the sortable list
    function addSortableList() {
        $(""#rowGUIParameters"").sortable({
            opacity: 0.6,
            cursor: 'move',
            revert: true,
            delay: 250,
            over: function (event, ui) {

            },
            stop: function (event, ui) {
                $("".parameters-row"").each(function (index, value) {
                    $(this).attr(""row-order-index"", index);
                });
                saveCurrentGUIConfiguration();
            },
        });
    }

    //set the drag and drop
    function addDragAndDrop() {
        $("".draggableGUIParameter"").draggable({ revert: true, revertDuration: 0 });
        $("".droppableContainer"").droppable({
            hoverClass: ""ui-state-parameter-highlight"",
            accept: "".draggableGUIParameter"",
            drop: function (event, ui) {
                var currentTarget = $(event.target);
                ");
            // The source cell is the dragged item's parent, so its group-id, row-index and
            // col-order-index describe where the parameter came from. currentElement holds
            // whatever parameter already sits in the target cell and may be an empty set. Dropping
            // back onto the same cell returns early, with no DOM change and no save.
            WriteLiteral(@"var parentTarget = ui.draggable.parent();

                var currentGroupId = currentTarget.attr(""group-id"")
                var currentColumnOrderIndex = currentTarget.attr(""col-order-index"");
                var originalColumnOrderIndex = parentTarget.attr(""col-order-index"");
                var originalGroupId = parentTarget.attr(""group-id"");

                var currentRowOrderIndex = currentTarget.attr(""row-index"");
                var originalRowOrderIndex = parentTarget.attr(""row-index"");
                var currentElement = $("".parameter-border[group-id="" + currentGroupId + ""][row-index="" + currentRowOrderIndex + ""][col-order-index="" + currentColumnOrderIndex + ""]"").find("".draggableGUIParameter"");

                if (currentRowOrderIndex === originalRowOrderIndex &&
                    originalColumnOrderIndex === currentColumnOrderIndex &&
                    currentGroupId === originalGroupId) {
                    return;
                }

                $("".parameter-border[g");
            // Putting the dragged item into the target and the target's old content into the
            // source swaps the two parameters. A drop onto an empty cell leaves the source cell
            // empty. The draggable binding is renewed on the moved elements before saving.
            // saveCurrentGUIConfiguration rebuilds the selected group's rows entirely from the
            // DOM, reading each row's columns attribute.
            WriteLiteral(@"roup-id="" + currentGroupId+""][row-index="" + currentRowOrderIndex + ""][col-order-index="" + currentColumnOrderIndex + ""]"").html(ui.draggable);
                $("".parameter-border[group-id="" + originalGroupId + ""][row-index="" + originalRowOrderIndex + ""][col-order-index="" + originalColumnOrderIndex + ""]"").html(currentElement);
                $("".draggableGUIParameter"").draggable({ revert: true, revertDuration: 0 });

                saveCurrentGUIConfiguration();
            }
        });
    }

    //save the current gui configuration
    function saveCurrentGUIConfiguration() {
        var existingRows = [];
        var rowIndex=0;
        $("".parameters-row"").each(function (index, item) {
            var parameters = [];
            var columnsCount = $(item).attr(""columns"");
            var guiParams = $(item).find("".draggableGUIParameter"");
            $(guiParams).each(function (index, guiParam) {
                var colOrderIndex = $($(guiParam).parent()).attr(""col-order-index"");
    ");
            // Each parameter's column index and width come from its parent cell's attributes. Rows
            // without parameters are left out, and orderIndex counts only kept rows. For example,
            // DOM rows [A], [], [B] save as orderIndex 0 and 1. A group with no entry matching
            // filterGroupId is pushed with id equal to filterGroupId.
            WriteLiteral(@"            var paramId = $(guiParam).attr(""parameter-id"");
                var columnWidth = $(guiParam).parent().attr(""column-width"");
                parameters.push({
                    id: parseInt(paramId),
                    colOrderIndex: parseInt(colOrderIndex),
                    columnWidth: parseInt(columnWidth)
                });
            });
           if(parameters.length>0){
            existingRows.push({
                orderIndex: parseInt(rowIndex),
                parameters: parameters,
                columnsLength: parseInt(columnsCount)
            });
           rowIndex++;
            }
        });
        var foundObj = findNestedObj(customGUIConfiguration, 'filterGroupId', parseInt(selectedGUIGroup));
        if (foundObj === undefined) {
            customGUIConfiguration.groups.push({
                id: parseInt(selectedGUIGroup),
                rows: existingRows,
                filterGroupId: parseInt(selectedGUIGroup)
            });
        ");
            // Otherwise only the found group's rows are replaced. updateParameterWidth changes
            // every cell of one row at once, chosen by group-id and row-index. The inline width
            // and the column-width attribute, which the save step reads, change only for a
            // positive width; for anything else just the col-md class is swapped.
            WriteLiteral(@"} else {
            foundObj.rows = existingRows;
        }
        enableAdministratorCustomGUIResizable();
    }

    //update the parameter width with a specific column md or (if it exists) with a specific width (%)
    function updateParameterWidth(groupId, rowIndex, currentColMd, newColMd, newCurrentColWidth) {
        $("".parameter-border[group-id="" + groupId + ""][row-index="" + rowIndex + ""]"").removeClass(currentColMd);
        $("".parameter-border[group-id="" + groupId + ""][row-index="" + rowIndex + ""]"").addClass(newColMd);
        //check the availability of the col width
        if (newCurrentColWidth !== undefined &&
            newCurrentColWidth !== null &&
            newCurrentColWidth > 0) {
            $("".parameter-border[group-id="" + groupId + ""][row-index="" + rowIndex + ""]"").attr(""style"", ""width:"" + newCurrentColWidth + ""%"");
            $("".parameter-border[group-id="" + groupId + ""][row-index="" + rowIndex + ""]"").attr(""column-width"", newCurrentColWidth);
        }
    }

 ");
            // Despite its name, addRow adds a cell to an existing row. Sizes are read before the
            // count rises: going from 2 columns to 3 gives currentColMd col-md-6 and width 50,
            // then colMd 4 and newCurrentColWidth 33. Reaching 3 columns disables the add button,
            // so rows hold at most three cells. The new cell gets col-order-index columnsCount-1,
            // the next free index.
            WriteLiteral(@"   //add a new row to the gui builder 
    function addRow(rowIndex, groupId) {
        var columnsCount = parseInt($(""#row"" + rowIndex + ""[group-id="" + groupId + ""]"").attr(""columns""));
        var currentColMd = ""col-md-"" + (12 / columnsCount);
        var currentColWidth = Math.round(100 / columnsCount);
        columnsCount++;
        $(""#btnRowRemove"" + rowIndex).prop(""disabled"", """");
        if (columnsCount >= 3) {
            $(""#btnRowAdd"" + rowIndex).prop(""disabled"", ""disabled"");
        }
        $(""#row"" + rowIndex).attr(""columns"", columnsCount);
        var colMd = 12 / columnsCount;
        var newColMd = ""col-md-"" + colMd;
        var newCurrentColWidth = Math.round(100 / columnsCount);

        var newRow = ""<div column-width='""+currentColWidth+""' style='width:"" + currentColWidth+""%' class='"" + currentColMd +"" parameter-border droppableContainer custom-border-color custom-gui-editor' col-order-index="" + (columnsCount-1) + "" group-id="" + groupId + "" row-index="" + rowIndex +""></div");
            // The new cell starts with the old class and width; updateParameterWidth then resizes
            // it together with the others. removeRow removes only the last cell: from 3 columns it
            // takes col-md-4 to col-md-6, width 50, and targets col-order-index 2.
            WriteLiteral(@">"";
        $(""#rowContent"" + rowIndex).append(newRow);
        //update the parameter box size
        updateParameterWidth(groupId, rowIndex, currentColMd, newColMd, newCurrentColWidth);
        //apply the drag and drop and save the configuration
        addDragAndDrop();
        saveCurrentGUIConfiguration();
    }

    //remove the last row from the gui row by row index and group id
    function removeRow(rowIndex, groupId) {
        var columnsCount = parseInt($(""#row"" + rowIndex + ""[group-id="" + groupId + ""]"").attr(""columns""));
        var currentColMd = ""col-md-"" + (12 / columnsCount);
        var oldCount = columnsCount;
        columnsCount--;
        //calculates the col-md-* value
        var colMd = 12 / columnsCount;
        var newColMd = ""col-md-"" + colMd;
        var lastOrderIndex = oldCount - 1;
        var newCurrentColWidth = Math.round(100 / columnsCount);
        //get the last cell to check if we have parameters
        var lastContainer = $("".parameter-border[grou");
            // The last cell is removed only when it holds no parameter, which keeps parameters
            // from being dropped from the layout. After removal the add button is enabled again,
            // and remove is disabled once one cell remains. A filled last cell triggers an alert
            // and nothing changes.
            WriteLiteral(@"p-id="" + groupId + ""][row-index="" + rowIndex + ""][col-order-index="" + lastOrderIndex + ""]"");
        if (!checkParameterCell(lastContainer)) {
            lastContainer.remove();
            $(""#btnRowAdd"" + rowIndex).prop(""disabled"", """");
            if (columnsCount <= 1) {
                $(""#btnRowRemove"" + rowIndex).prop(""disabled"", ""disabled"");
            }
            //update the parameter box size
            updateParameterWidth(groupId, rowIndex, currentColMd, newColMd, newCurrentColWidth);
            //update the number of columns
            $(""#row"" + rowIndex).attr(""columns"", columnsCount);
            saveCurrentGUIConfiguration();
        } else {
            customAlert(""");
            // Closes the first literal span.
            EndContext();
            // Opens a non-literal span of length 39 for the localized alert text.
            BeginContext(10989, 39, false);
#line 313 "C:\Workshop\L2\develop (1)\InvoiceRecognition\InvoiceRecognition.WorkflowValidation.Web\Views\AdminHome\CustomGUIModal.cshtml"
                      // Write HTML-encodes the resource text as it lands inside the script's
                      // customAlert string literal.
                      Write(RALVIDOR.Flowster.Web.Resources.AdminHome.TheLastCellContainsAParameter);

#line default
#line hidden
            // Ends the localized expression span.
            EndContext();
            // Opens the second literal span, 14298 characters long.
            BeginContext(11028, 14298, true);
            // checkParameterCell is true when a cell holds at least one draggable parameter.
            // guiParameterInfoById searches linearly, compares with parseInt because callers pass
            // attribute strings, and returns null when the id is not loaded. hasColOrderIndex
            // reports whether any saved parameter claims a given column slot. getParameterGUIValue
            // builds one row's cell markup for guiRow and sets button states through the shared
            // buttonsObject.
            WriteLiteral(@""");
        }
    }

    //check if we have a parameter
    function checkParameterCell(element) {
        return $(element).find("".draggableGUIParameter"").length>0;
    }

    //get the param info by param id
    function guiParameterInfoById(paramId)
    {
      for(var i=0;i<guiParameters.length;i++)
      {
             if(guiParameters[i].id === parseInt(paramId))
             { 
               return guiParameters[i];
             }
      }
     return null;
    }

    //check if has order index
    function hasColOrderIndex(rowParams, index)
    {
       for(var i=0;i<rowParams.length;i++)
       {
         if(parseInt(rowParams[i].colOrderIndex) === index)
         {
            return true;
         }
       }
     return false;
    }

    //get the parameter gui value by group id, row index and colindex 
    function getParameterGUIValue(groupId, rowIndex, buttonsObject) {
       var currentGroupConfiguration =  findNestedObj(customGUIConfiguration, 'filterGroupI");
            // The saved layout is used only when the group exists and has a row at rowIndex. Sizes
            // follow the column count: 1 gives col-md-12 and 100, 2 gives col-md-6 and 50, 3 gives
            // col-md-4 and 33. The add button is enabled below 3 columns and the remove button
            // above 1; guiRow starts both as disabled. The loop then walks every column slot j.
            WriteLiteral(@"d', parseInt(groupId));
       if(currentGroupConfiguration!==undefined && (currentGroupConfiguration.rows.length-1)>=rowIndex){
         var currentRow = currentGroupConfiguration.rows[rowIndex];
         var rowParams = currentRow.parameters;
         var colsLength = parseInt(currentRow.columnsLength);
         var colMD = 12 / colsLength;
         //calculate the exact column width in percents
         var colWidth = Math.round(100 / colsLength);
         //enable / disable the buttons by columns length
         if(colsLength < 3)
         {
          buttonsObject.isAddRowDisabled="""";
         }
     
         if(colsLength > 1)
         {
           buttonsObject.isRemoveRowDisabled="""";
         }

         if (rowParams !== null &&
             rowParams !== undefined &&
             rowParams.length > 0)
         {
           var rowsContent="""";
           var paramCounter=0;
            for(var j=0;j<colsLength;j++)
            {
              if(hasColOrderIndex(rowParams,");
            // Occupied slots take rowParams in array order, not by matching colOrderIndex to j.
            // saveCurrentGUIConfiguration pushes them in the row's cell order. A saved column
            // width is used only when it is positive. Setting displayed to true keeps the fallback
            // loop from placing this parameter a second time. The image source is looked up in
            // parametersImages by control type, and the name passes through toHtmlEntities.
            WriteLiteral(@"j)){
                  var paramInfo = guiParameterInfoById(rowParams[paramCounter].id);
                  if (rowParams[paramCounter].columnWidth !== null &&
                      rowParams[paramCounter].columnWidth !== undefined &&
                      rowParams[paramCounter].columnWidth > 0
                  ) {
                      //get the column width from the current configuration if exists
                      var paramColWidth = rowParams[paramCounter].columnWidth;
                  }
                  if (paramInfo !== null) {
                      paramInfo.displayed = true;
                      var parameterItemValue = ""<div class='draggableGUIParameter custom-border-color' parameter-id="" + paramInfo.id + ""><div class='card'><img title='"" + paramInfo.type + ""' src='"" + parametersImages[paramInfo.type] + ""'/>&nbsp;"" + paramInfo.displayName.toHtmlEntities() + ""</div></div>"";
                      var parameterConfigWrapper = ""<div column-width='"" + paramColWidth + ""' style='width:"" + paramColWidth +");
            // A saved parameter id that is no longer among the loaded parameters still keeps its
            // slot as an empty cell, so the row keeps its column count.
            WriteLiteral(@" ""%' class='col-md-"" + colMD + ""  parameter-border custom-border-color custom-gui-editor droppableContainer' group-id="" + groupId + "" row-index="" + rowIndex + "" col-order-index="" + rowParams[paramCounter].colOrderIndex + "">"" + parameterItemValue + ""</div>"";
                      rowsContent += parameterConfigWrapper;
                  } else {
                      var parameterConfigParamEmpty = ""<div column-width='"" + paramColWidth + ""' style='width:"" + paramColWidth +""%' class='col-md-"" + colMD + ""  parameter-border custom-border-color custom-gui-editor droppableContainer' group-id="" + groupId + "" row-index="" + rowIndex + "" col-order-index="" + j + ""></div>"";
                      rowsContent += parameterConfigParamEmpty;
                  }
              paramCounter++;
             }else{
                  var parameterConfigWrapperEmpty = ""<div column-width='"" + colWidth + ""' style='width:"" + colWidth +""%' class='col-md-"" + colMD + ""  parameter-border custom-border-color custom-gui-editor droppab");
            // Slots no saved parameter claims get an empty cell with the computed width. The
            // fallback runs when there is no saved row at this index or the row has no parameters.
            // It places the first undisplayed parameter of the group in one full-width cell. For
            // example, with parameters A, B, C and one saved row [A, B], row 0 shows A and B, row
            // 1 gets C, and row 2 gets nothing.
            WriteLiteral(@"leContainer' group-id="" + groupId + "" row-index="" + rowIndex + "" col-order-index=""+j+""></div>"";
                rowsContent+=parameterConfigWrapperEmpty;
              }
            }
            return {value:rowsContent,columnsLength:colsLength};
         }
       }
        buttonsObject.isAddRowDisabled="""";
        for (var i = 0; i < guiParameters.length; i++) {
            if (guiParameters[i].displayed === false &&
                guiParameters[i].groupId === parseInt(groupId)) {
                guiParameters[i].displayed=true;
                var parameterItem = ""<div class='draggableGUIParameter custom-border-color' parameter-id="" + guiParameters[i].id + ""><div class='card'><img title='"" + guiParameters[i].type+""' src='"" + parametersImages[guiParameters[i].type]+""'/>&nbsp;"" + guiParameters[i].displayName.toHtmlEntities()+""</div></div>"";
                var parameterWrapper = ""<div column-width='"" + colWidth + ""' style='width:"" + colWidth +""%' class='col-md-12 parameter-border custom-border-color custom-gu");
            // When no parameter is left, the empty value tells guiRow to add no row. In guiRow,
            // rowIndex is the number of rows already present for the group, so each new row takes
            // the next index. Element ids such as row{n} and btnRowAdd{n} include only that index.
            // buttonsObject is shared with getParameterGUIValue, so its changes reach the markup,
            // where "disabled" or an empty string becomes a bare attribute.
            WriteLiteral(@"i-editor droppableContainer' group-id="" + groupId + "" row-index="" + rowIndex + "" col-order-index=0>"" + parameterItem+""</div>"";
                return {value:parameterWrapper, columnsLength:1};
            }
        }
        return {value:"""",columnsLength:1};
    }

    //build the gui row content
    function guiRow(groupId, isEmpty) {
       var rowIndex = $("".parameters-row[group-id=""+groupId+""]"").length;
       if(isEmpty===undefined){
        var buttonsObject = {isAddRowDisabled:""disabled"",isRemoveRowDisabled:""disabled""};
        var parameterValueObject = getParameterGUIValue(groupId, rowIndex, buttonsObject);
        var parameterValueContainer = parameterValueObject.value;
        var columnsCount = parameterValueObject.columnsLength;
        if(parameterValueContainer === """"){
            return;
        }

        var rowValue =
            ""<div class='parameters-row custom-border-color' row-order-index='"" + rowIndex + ""' group-id="" + groupId + "" columns='"" + columnsCount + ""' ");
            // The header buttons call addRow, removeRow and removeCurrentRow inline, with this
            // row's index and group baked into the markup. Each button's disabled state comes from
            // buttonsObject.
            WriteLiteral(@"id='row"" + rowIndex + ""'>"" +
            ""<div class='box-header with-border custom-background-color' style='border-top-left-radius:10px;border-top-right-radius:10px'>"" +
            ""<button class='btn btn-xs btn-default' "" + buttonsObject.isAddRowDisabled + "" id='btnRowAdd"" + rowIndex + ""' title='Add new cell' onclick='addRow("" + rowIndex + "","" + groupId + "")'><i class='fa fa-plus-square'></i></button>"" +
            ""<button class='btn btn-xs btn-default' "" + buttonsObject.isRemoveRowDisabled + "" id='btnRowRemove"" + rowIndex + ""' title='Remove cell' onclick='removeRow("" + rowIndex + "","" + groupId + "")'><i class='fa fa-minus-square'></i></button>"" +
            ""&nbsp;<button class='btn btn-xs btn-default' title='Remove row' onclick='removeCurrentRow(""+rowIndex+"")'><i class='fa fa-remove'></i></button>""+
            ""</div>"" +
            ""<div class='box-body'>"" +
            ""<div class='row' style='padding:2px;margin-left:2px;margin-right:2px' id='rowContent"" + rowIndex + ""'>"" +
              par");
            // Passing isEmpty builds a row with one empty full-width cell and columns=1. Adding is
            // enabled there, and removing a cell is disabled from the start.
            WriteLiteral(@"ameterValueContainer + ""</div></div>"";
           return rowValue;
        }
        var emptyCell = ""<div class='col-md-12 parameter-border custom-border-color custom-gui-editor droppableContainer' group-id="" + groupId + "" row-index="" + rowIndex + "" col-order-index=0></div>"";
          var rowValueEmpty =
            ""<div class='parameters-row custom-border-color' row-order-index='"" + rowIndex + ""' group-id="" + groupId + "" columns=1 id='row"" + rowIndex + ""'>"" +
            ""<div class='box-header with-border custom-background-color' style='border-top-left-radius:10px;border-top-right-radius:10px'>"" +
            ""<button class='btn btn-xs btn-default' id='btnRowAdd"" + rowIndex + ""' title='Add new cell' onclick='addRow("" + rowIndex + "","" + groupId + "")'><i class='fa fa-plus-square'></i></button>"" +
              ""<button class='btn btn-xs btn-default'disabled id='btnRowRemove"" + rowIndex + ""' title='Remove cell' onclick='removeRow("" + rowIndex + "","" + groupId + "")'><i class='fa fa-minus-square'></i><");
            // showGUIGroupIcon removes the spinner's class and puts the returned base64 image
            // inside the same element as a JPEG data URL. paramGUIGroupSelect moves the highlight
            // and stores the group-id attribute as a string. It then reloads parameters, which
            // rebuilds the rows and saves the group.
            WriteLiteral(@"/button>"" +
            ""&nbsp;<button class='btn btn-xs btn-default' title='Remove row' onclick='removeCurrentRow(""+rowIndex+"")'><i class='fa fa-remove'></i></button>""+
            ""</div>"" +
            ""<div class='box-body'>"" +
            ""<div class='row' style='padding:2px;margin-left:2px;margin-right:2px' id='rowContent"" + rowIndex + ""'>""+emptyCell+""</div></div>"";
           return rowValueEmpty;
    }

    //show the gui group icon
    function showGUIGroupIcon(timestampId, groupId) {
        $.ajax({
            url: ""/AdminHome/ShowEditGroupImage?timestampId="" + timestampId + ""&groupId="" + groupId, cache: false, success: function (icon) {
                $(""#paramGUIGroupImage_"" + groupId).removeAttr(""class"");
                $(""#paramGUIGroupImage_"" + groupId).html(""<img  width=16px height=16px src='data:image/jpg;base64,"" + icon + ""'/>"");

            }
        });
    }

    //parameter group select
    function paramGUIGroupSelect(group) {
        $("".gui-param-group"").remo");
            // getGUIGroups sends one icon request per group, and these run in parallel with
            // building the list. The name and description are escaped with toHtmlEntities before
            // they go into attributes and text. New links are appended after the static Unassigned
            // link, so clicking the first .gui-param-group always selects group -1 first.
            WriteLiteral(@"veClass(""list-group-item-action-active"");
        $(group).addClass(""list-group-item-action-active"");
        selectedGUIGroup = $(group).attr(""group-id"");
        getParametersByGroupId();
    }

    //retrieve the gui groups
    function getGUIGroups() {
        var timestampId = getWorkflowId();
        $.ajax({
            url: ""/AdminHome/GetParameterGroups/?timestampId="" + timestampId,
            cache: false,
            success: function (items) {
                var groupsContent = """";
                $(items).each(function (index,item) {
                    var itemValue = ""<a href='#' title='"" + item.description.toHtmlEntities() + ""'  onclick=paramGUIGroupSelect(this) group-id="" + item.id + "" group-name='"" + item.name.toHtmlEntities() + ""' group-description='"" + item.description.toHtmlEntities() + ""' group-order-index='"" + item.orderIndex + ""' class='gui-param-group list-group-item list-group-item-action'><i id=paramGUIGroupImage_"" + item.id + "" class='fa fa-spinner'></i> "" + item.n");
            // removeCurrentRow refuses to remove a row that still holds parameters. Other rows
            // keep their indices after a removal. addGUIEmptyRow binds drag and drop again so the
            // new cell accepts drops. It does not save, and an empty row would be skipped by the
            // save anyway until a parameter lands in it.
            WriteLiteral(@"ame.toHtmlEntities() + ""</a>"";
                    showGUIGroupIcon(timestampId, item.id);
                    groupsContent += itemValue;
                });
                $(""#rowGUIGroupParameters"").append(groupsContent);
                $("".gui-param-group"")[0].click();
            }
        })
    }

    //remove the row by row id
    function removeCurrentRow(rowId) {
        var hasParams = $(""#row"" + rowId).find("".draggableGUIParameter"").length > 0;
        if (hasParams) {
            customAlert(""The current row contains parameters and cannot be removed"");
            return;
        }
        $(""#row"" + rowId).remove();
        saveCurrentGUIConfiguration();
    }

    //add a new empty row
    function addGUIEmptyRow() {
        $(""#rowGUIParameters"").append(guiRow(selectedGUIGroup,true));
        addDragAndDrop();
    }
</script>

<style type=""text/css"">
    .parameter-border {
        border-style: dotted;
        border-color: red;
        border-width: 1px;
  ");
            // The fixed 50px cell height keeps empty cells large enough to drop onto. The very
            // high z-index keeps a dragged parameter above neighbouring cells.
            // ui-state-parameter-highlight is the hoverClass set in addDragAndDrop. A static
            // backdrop keeps a click outside the dialog from closing it.
            WriteLiteral(@"      height: 50px;
    }
    .draggableGUIParameter {
        cursor: move;
        display: inline-block;
        border-style: solid;
        border-width: 2px;
        border-color: lightgray;
        border-radius: 10px;
        padding: 3px;
        margin-top: 8px;
        margin-right: 50px;
        vertical-align: middle;
        z-index:1000000;
    }
   .ui-state-parameter-highlight{
       border-style:solid;
       border-width:2px;
   }
    .parameters-row {
        border-color: lightgray;
        border-style: solid;
        border-width: 1px;
        border-radius:10px;
        margin-top:2px;
    }
   
</style>

<div class=""modal fade"" id=""customGUIModal"" tabindex=""-1"" role=""dialog"" aria-labelledby=""customGUIModal"" aria-hidden=""true"" data-backdrop=""static"">
    <div class=""modal-dialog modal-dialog-centered modal-lg"" style=""width:95%"" role=""document"">
        <div class=""modal-content"">
                <div class=""modal-header""><h4><i class=""fa fa-eye"" />&nbsp");
            // The static link with group-id -1 is the first entry in the group list and matches
            // the initial selectedGUIGroup; fetched groups are appended after it.
            WriteLiteral(@";Custom GUI Parameters</h4></div>
                <div class=""modal-body"">
                    <div class=""row"">
                        <div class=""col-md-3"">
                            <div class=""box box-success"">
                                <div class=""box-header with-border"">
                                    <i class=""fa fa-bars""></i>&nbsp;Groups
                                </div>
                                <div class=""box-body"">
                                    <div class=""list-group"" id=""rowGUIGroupParameters"">
                                        <a href=""#"" onclick=""paramGUIGroupSelect(this)"" group-id=""-1"" class=""gui-param-group list-group-item list-group-item-action-active""><i class=""glyphicon glyphicon-asterisk""></i> Unassigned Parameters</a>
                                    </div>
                                </div>
                            </div>
                        </div>
                        <div class=""col-md-9"">
                          ");
            // #rowGUIParameters is the container that buildGUI and addGUIEmptyRow fill and that
            // the sortable binds to; it scrolls once it is taller than the viewport minus 150px.
            WriteLiteral(@"  <div class=""box box-success"">
                                <div class=""box-header with-border"">
                                    <i class=""fa fa-th-list""></i>&nbsp;Rows &nbsp;<button class=""btn btn-xs btn-default"" title=""Add empty row"" onclick=""addGUIEmptyRow()""><i class=""fa fa-plus-square""></i></button>&nbsp;&nbsp;<small><i class=""fa fa-info-circle""></i>&nbsp;Use drag & drop to order the parameters or the rows</small>
                                </div>
                                <div class=""box-body"" id=""rowGUIParameters"" style=""overflow-y:auto;max-height:calc(100vh - 150px)"">
                                   
                                </div>
                            </div>
                        </div>
                    </div>
                </div>

            <div class=""modal-footer"">
                <button class=""btn btn-sm btn-default pull-left"" onclick=""applyConfiguration()""><i class=""glyphicon glyphicon-ok""></i>&nbsp;");
            // Ends the second literal span, just before the save button's label.
            EndContext();
            // Opens an expression span for the save button label.
            BeginContext(25327, 19, false);
#line 533 "C:\Workshop\L2\develop (1)\InvoiceRecognition\InvoiceRecognition.WorkflowValidation.Web\Views\AdminHome\CustomGUIModal.cshtml"
                                                                                                                                                                                                                                                                                // The save button runs applyConfiguration, which
                                                                                                                                                                                                                                                                                // closes the modal only after a truthy server reply.
                                                                                                                                                                                                                                                                                Write(RALVIDOR.Flowster.Web.Resources.Shared.SaveAndClose);

#line default
#line hidden
            // Closes the save label's expression span.
            EndContext();
            // Opens a literal span for the close button markup.
            BeginContext(25346, 169, true);
            // The close button hides the modal without posting. Edits stay only in the page's
            // customGUIConfiguration object.
            WriteLiteral("</button>\r\n                <button class=\"btn btn-sm btn-default pull-left\" onclick=\"$(\'#customGUIModal\').modal(\'hide\')\"><i class=\"glyphicon glyphicon-remove\"></i>&nbsp;");
            // Ends the close button's literal span.
            EndContext();
            // Opens the expression span for the close button label.
            BeginContext(25516, 12, false);
#line 534 "C:\Workshop\L2\develop (1)\InvoiceRecognition\InvoiceRecognition.WorkflowValidation.Web\Views\AdminHome\CustomGUIModal.cshtml"
                                                                                                                                                                                                                                                                                                  // Writes the HTML-encoded localized label for the
                                                                                                                                                                                                                                                                                                  // close button.
                                                                                                                                                                                                                                                                                                  Write(RALVIDOR.Flowster.Web.Resources.Shared.Close);

#line default
#line hidden
            // Ends the close label's expression span.
            EndContext();
            // Opens the final literal span, which closes the remaining markup.
            BeginContext(25528, 65, true);
            // Closes the footer, content, dialog and modal containers opened above.
            WriteLiteral("</button>\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>");
            // Ends the last span.
            EndContext();
        }
        #pragma warning restore 1998
        /// <summary>
        /// RazorInject properties are filled in by the view activator. The rendering body above
        /// uses none of the five.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591
