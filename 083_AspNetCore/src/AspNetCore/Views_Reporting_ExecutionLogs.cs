/*
 * Writes two fragments of the execution-log reporting page: a localized stopping label and a
 * column-chooser panel of checkboxes. Every piece of output goes through one of two helpers.
 * WriteLiteralBlock writes fixed markup and WriteExpression writes localized resource strings, and
 * both bracket the write with BeginContext and EndContext so the output stays tied to a position
 * and length. The column chooser alternates literal blocks and resource lookups, so each label's
 * text is spliced between the markup that opens and closes it. Both render methods are async with
 * no await and finish synchronously.
 */
namespace AspNetCore
{
    #line hidden
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;

    #line default
    #line hidden
    public partial class Views_Reporting_ExecutionLogs : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        /// <summary>
        /// Writes a fixed piece of markup without encoding it. The position and length go unchanged
        /// to BeginContext, and the true flag marks the span as literal text.
        /// </summary>
        private void WriteLiteralBlock(int position, int length, string literal)
        {
            // BeginContext must come before the write and EndContext after it, so the recorded
            // span covers exactly this output.
            BeginContext(position, length, true);
            WriteLiteral(literal);
            EndContext();
        }

        /// <summary>
        /// Writes a runtime string through Write, which HTML-encodes it, so a resource value
        /// containing &lt; or &amp; cannot break the surrounding markup. The false flag marks the
        /// span as an expression rather than literal text.
        /// </summary>
        private void WriteExpression(int position, int length, string value)
        {
            BeginContext(position, length, false);
            Write(value);
            EndContext();
        }

        #pragma warning disable 1998
        /// <summary>
        /// Emits only the Shared.Stopping resource string, encoded, with no surrounding markup, so
        /// any caller must supply the enclosing element.
        /// </summary>
        private async global::System.Threading.Tasks.Task RenderStoppingLabelAsync()
        {
            WriteExpression(56358, 15, RALVIDOR.Flowster.Web.Resources.Shared.Stopping);
        }

        /// <summary>
        /// Builds the column chooser: a check/uncheck-all box followed by thirteen column
        /// checkboxes, laid out two per form-group, with the last group holding one. Every box
        /// starts checked, and each column box carries a column-config-name attribute naming its
        /// column.
        /// </summary>
        private async global::System.Threading.Tasks.Task RenderColumnChooserContentAsync()
        {
            // The check/uncheck-all box sits in its own form-horizontal block and calls
            // checkUncheckColumns on every change. This literal ends partway through the Category
            // label so the localized text can be written next.
            WriteLiteralBlock(60799, 914, @"
                    <div class=""form-horizontal"">
                        <div class=""form-group"">
                            <div class=""col-md-6"">
                                <input type=""checkbox"" id=""chkCheckUncheckAll"" checked onchange=""checkUncheckColumns(this)"" />
                                <label class=""control-label"" for=""chkCheckUncheckAll"" style=""margin-left:3px""><u>Check / Uncheck All</u></label>
                            </div>
                        </div>
                    </div>
                    <div class=""form-horizontal"">
                        <div class=""form-group"">
                            <div class=""col-md-6"">
                                <input type=""checkbox"" id=""chkCategory"" name=""colCategory"" checked column-config-name=""category"" />
                                <label class=""control-label"" for=""chkCategory"" style=""margin-left:3px"">");
            // Spans run back to back: this expression starts at 61714 with length 18, so the next
            // literal starts at 61714 + 18 = 61732.
            WriteExpression(61714, 18, RALVIDOR.Flowster.Web.Resources.AdminHome.Category);
            WriteLiteralBlock(61732, 318, @"</label>
                            </div>
                            <div class=""col-md-6"">
                                <input type=""checkbox"" id=""chkName"" name=""colName"" checked column-config-name=""name"" />
                                <label class=""control-label"" for=""chkName"" style=""margin-left:3px"">");
            // The name column is captioned with Shared.WorkflowName, encoded like every resource
            // label here.
            WriteExpression(62051, 19, RALVIDOR.Flowster.Web.Resources.Shared.WorkflowName);
            WriteLiteralBlock(62070, 412, @"</label>
                            </div>
                        </div>
                        <div class=""form-group"">
                            <div class=""col-md-6"">
                                <input type=""checkbox"" id=""chkVersion"" name=""colVersion"" checked column-config-name=""version"" />
                                <label class=""control-label"" for=""chkVersion"" style=""margin-left:3px"">");
            WriteExpression(62483, 17, RALVIDOR.Flowster.Web.Resources.Reporting.Version);
            // The Timestamp caption is plain text inside this literal. Unlike the other column
            // labels, it is not taken from a resource file and stays the same in every language.
            WriteLiteralBlock(62500, 747, @"</label>
                            </div>
                            <div class=""col-md-6"">
                                <input type=""checkbox"" id=""chkTimestamp"" name=""colTimestamp"" checked column-config-name=""timestamp"" />
                                <label class=""control-label"" for=""chkTimestamp"" style=""margin-left:3px"">Timestamp</label>
                            </div>
                        </div>
                        <div class=""form-group"">
                            <div class=""col-md-6"">
                                <input type=""checkbox"" id=""chkUser"" name=""colUser"" checked column-config-name=""user"" />
                                <label class=""control-label"" for=""chkUser"" style=""margin-left:3px"">");
            // The user column is captioned with Shared.ExecutedBy and the execTime column with
            // Shared.ExecutedAt, so the attribute names and the visible captions differ.
            WriteExpression(63248, 17, RALVIDOR.Flowster.Web.Resources.Shared.ExecutedBy);
            WriteLiteralBlock(63265, 334, @"</label>
                            </div>
                            <div class=""col-md-6"">
                                <input type=""checkbox"" id=""chkExecTime"" checked name=""colExecTime"" column-config-name=""execTime"" />
                                <label class=""control-label"" for=""chkExecTime"" style=""margin-left:3px"">");
            WriteExpression(63600, 17, RALVIDOR.Flowster.Web.Resources.Shared.ExecutedAt);
            WriteLiteralBlock(63617, 432, @"</label>
                            </div>
                        </div>
                        <div class=""form-group"">
                            <div class=""col-md-6"">
                                <input type=""checkbox"" id=""chkExecDuration"" name=""colExecDuration"" checked column-config-name=""execDuration"" />
                                <label class=""control-label"" for=""chkExecDuration"" style=""margin-left:3px"">");
            WriteExpression(64050, 15, RALVIDOR.Flowster.Web.Resources.Shared.Duration);
            WriteLiteralBlock(64065, 330, @"</label>
                            </div>
                            <div class=""col-md-6"">
                                <input type=""checkbox"" id=""chkDetails"" name=""colDetails"" checked column-config-name=""details"" />
                                <label class=""control-label"" for=""chkDetails"" style=""margin-left:3px"">");
            WriteExpression(64396, 14, RALVIDOR.Flowster.Web.Resources.Shared.Details);
            WriteLiteralBlock(64410, 436, @"</label>
                            </div>
                        </div>
                        <div class=""form-group"">
                            <div class=""col-md-6"">
                                <input type=""checkbox"" id=""chkDisplayValues"" name=""colDisplayValues"" checked column-config-name=""displayValues"" />
                                <label class=""control-label"" for=""chkDisplayValues"" style=""margin-left:3px"">");
            // The displayValues column is captioned with History.Parameters, while its id, name
            // and column-config-name all use displayValues rather than the caption.
            WriteExpression(64847, 18, RALVIDOR.Flowster.Web.Resources.History.Parameters);
            WriteLiteralBlock(64865, 326, @"</label>
                            </div>
                            <div class=""col-md-6"">
                                <input type=""checkbox"" id=""chkStatus"" name=""colStatus"" checked column-config-name=""status"" />
                                <label class=""control-label"" for=""chkStatus"" style=""margin-left:3px"">");
            WriteExpression(65192, 13, RALVIDOR.Flowster.Web.Resources.Shared.Status);
            WriteLiteralBlock(65205, 424, @"</label>
                            </div>
                        </div>
                        <div class=""form-group"">
                            <div class=""col-md-6"">
                                <input type=""checkbox"" id=""chkSavedState"" name=""colSavedState"" checked column-config-name=""savedState"" />
                                <label class=""control-label"" for=""chkSavedState"" style=""margin-left:3px"">");
            WriteExpression(65630, 18, RALVIDOR.Flowster.Web.Resources.History.SavedState);
            WriteLiteralBlock(65648, 374, @"</label>
                            </div>
                            <div class=""col-md-6"">
                                <input type=""checkbox"" id=""chkPersistanceDetails"" name=""colPersistanceDetails"" checked column-config-name=""persistanceDetails"" />
                                <label class=""control-label"" for=""chkPersistanceDetails"" style=""margin-left:3px"">");
            // The persistanceDetails column keeps that spelling in its id, name and
            // column-config-name, while its caption comes from History.PersistenceDetails.
            // Anything matching these columns by name must use the attribute spelling.
            WriteExpression(66023, 26, RALVIDOR.Flowster.Web.Resources.History.PersistenceDetails);
            WriteLiteralBlock(66049, 456, @"</label>
                            </div>
                        </div>
                        <div class=""form-group"">
                            <div class=""col-md-6"">
                                <input type=""checkbox"" id=""chkCentralStoragePath"" name=""colCentralStoragePath"" checked column-config-name=""centralStoragePath"" />
                                <label class=""control-label"" for=""chkCentralStoragePath"" style=""margin-left:3px"">");
            WriteExpression(66506, 27, RALVIDOR.Flowster.Web.Resources.Settings.CentralStoragePath);
            // Closes the last form-group, which holds only the centralStoragePath column, and then
            // closes the second form-horizontal block.
            WriteLiteralBlock(66533, 124, @"</label>
                            </div>
                        </div>

                    </div>
                ");
        }
        #pragma warning restore 1998
    }
}
