/*
 * Renders the advanced SSH settings dialog for the admin pages as one Bootstrap modal. It has a
 * certificate upload button, a nested passphrase prompt, a picker that takes the certificate from
 * a global variable tree, and an interactivity checkbox. ExecuteAsync writes fixed HTML in order
 * and inserts localized labels from the AdminHome and Shared resource classes between the pieces.
 * The embedded scripts keep the user's choices in hidden inputs named CertificateFile, Passphrase,
 * GlobalVariableCertificate and Interactivity. They post uploads to /AdminHome/SaveSSHCertificate
 * and load tree nodes from three other AdminHome URLs. Warning 1591, about public members without
 * XML documentation, stays off for the whole file.
 */
#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.Localization;
    using RALVIDOR.Flowster.Web;
    using RALVIDOR.Flowster.Web.Models;
    #line 1 "/Views/AdminHome/SSHAdvancedSettings.cshtml"
    using RALVIDOR.Flowster.Web.Resources;
    
    #line default
    #line hidden
    /// <summary>
    /// Each attribute pairs a view source path with its SHA-256 hash, one for this dialog's markup
    /// and one for the shared imports file, so the hosting layer can match this class to those
    /// sources.
    /// </summary>
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"978a959bef4585f91b3368e716e707e71098f30e62c0e79de108b4c987e9e082", @"/Views/AdminHome/SSHAdvancedSettings.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_AdminHome_SSHAdvancedSettings : Microsoft.AspNetCore.Mvc.Razor.RazorPage<object>
    {
        #line hidden

        /// <summary>
        /// Set by the page activator through RazorInject before ExecuteAsync runs, and the private
        /// setter leaves injection as the only way to assign it. The four properties that follow
        /// are set the same way.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; }
        /// <summary>
        /// Typed to object to match the page's model type, since the page declares no specific
        /// model.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<object> Html { get; private set; }
        #pragma warning disable 1998
        /// <summary>
        /// Warning 1998 is off because this method is async but contains no await. Every write is
        /// synchronous, so the returned task is already complete once all markup has been written.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            // Each BeginContext and EndContext pair brackets one chunk for diagnostics. The first
            // number is the character offset in the view file, the second is the chunk length, and
            // the flag marks fixed text versus a written expression. Here 35 plus 784 reaches 819,
            // and the next chunk starts at 820.
            BeginContext(35, 784, true);
            // The setPassphrase script copies the typed passphrase into the hidden Passphrase
            // field, empties the visible box and hides the nested prompt. It is run by the Set
            // button further down.
            WriteLiteral(@"
<!--- Certificate Settings  -->
<div class=""modal fade"" id=""advancedSettingsSSHModal"" tabindex=""-1"" role=""dialog"" aria-labelledby=""advancedSettingsSSH"" aria-hidden=""true"">
    <div class=""modal-dialog modal-dialog-centered modal-sm"" role=""document"">
        <script type=""text/javascript"">
           function setPassphrase() {
                //passphrase is the key specific for the certificate
                 $(""#hdnPassphrase"").val($(""#passphraseEdit"").val());
                 $(""#passphraseEdit"").val("""");
                 $(""#modal-passphrase"").val("""");
                 $('#modal-passphrase').modal('hide');
              }
        </script>
        <div class=""modal-content"">
            <div class=""modal-header""><i class=""glyphicon glyphicon-pencil""></i> ");
            EndContext();
            BeginContext(820, 29, false);
#line 22 "/Views/AdminHome/SSHAdvancedSettings.cshtml"
                                                                             // Write HTML-encodes the localized title before
                                                                             // output, unlike WriteLiteral, which emits its text
                                                                             // unchanged.
                                                                             Write(AdminHome.AdvancedSSHSettings);
            
            #line default
            #line hidden
            EndContext();
            BeginContext(849, 668, true);
            // Opens the nested modal with id modal-passphrase inside the dialog body; it holds the
            // password input that setPassphrase reads.
            WriteLiteral(@"</div>
            <div class=""modal-body"">
                <div class=""modal modal-fade"" tabindex=""-1"" role=""dialog"" id=""modal-passphrase"" aria-labelledby=""modal-passphrase"" aria-hidden=""true"">
                    <div class=""modal-body"">
                        <div style=""background-color:white;padding:10px;border-style:solid;border-width:1px;border-color:black"">
                            <div class=""form-horizontal"">
                                <label class=""control-label"" for=""passphraseEdit"">Passphrase:</label>
                                <input type=""password"" class=""form-control input-sm"" id=""passphraseEdit"" autocomplete=""new_password""");
            EndContext();
            // With a count of zero attribute values, BeginWriteAttribute writes the prefix and
            // EndWriteAttribute the closing quote. The password box therefore always renders with
            // an empty value and never shows a stored passphrase.
            BeginWriteAttribute("value", " value=\"", 1517, "\"", 1525, 0);
            EndWriteAttribute();
            BeginContext(1526, 107, true);
            // The Set button runs setPassphrase, the only script in this dialog that fills the
            // Passphrase field.
            WriteLiteral(" /><button class=\"btn btn-xs btn-default\" onclick=\"setPassphrase()\"><i class=\"glyphicon glyphicon-ok\"></i> ");
            EndContext();
            BeginContext(1634, 13, false);
#line 31 "/Views/AdminHome/SSHAdvancedSettings.cshtml"
                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                  // The Set label and the Close label below come from
                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                  // the same view line, so both position mappings
                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                  // point to it.
                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                  Write(AdminHome.Set);
            
            #line default
            #line hidden
            EndContext();
            BeginContext(1647, 111, true);
            // The Close button hides only the nested prompt and leaves the hidden Passphrase field
            // as it was.
            WriteLiteral("</button>  <button type=\"button\" class=\"btn btn-xs btn-default\" onclick=\"$(\'#modal-passphrase\').modal(\'hide\')\">");
            EndContext();
            BeginContext(1759, 12, false);
#line 31 "/Views/AdminHome/SSHAdvancedSettings.cshtml"
                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                              Write(Shared.Close);
            
            #line default
            #line hidden
            EndContext();
            BeginContext(1771, 287, true);
            // Ends the nested prompt and opens the certificate options box, whose header shows the
            // localized title.
            WriteLiteral(@"</button>
                            </div>
                        </div>
                    </div>
                </div>
                <div class=""box box-success"">
                    <div class=""box-header  with-border"">
                        <i class=""fa fa-cog""></i> ");
            EndContext();
            BeginContext(2059, 28, false);
#line 37 "/Views/AdminHome/SSHAdvancedSettings.cshtml"
                                               Write(AdminHome.CertificateOptions);
            
            #line default
            #line hidden
            EndContext();
            BeginContext(2087, 2, true);
            WriteLiteral("\r\n");
            EndContext();
            // Offsets jump from 2089 to 2271, so that range of the view source adds nothing to the
            // output.
            BeginContext(2271, 240, true);
            // The checkbox is a label holding an icon. setInteractivity reads the icon's class,
            // with fa-square-o meaning off and fa-check-square-o meaning on, to decide which way
            // to toggle.
            WriteLiteral("                    </div>\r\n                    <div class=\"box-body\">\r\n                        <label class=\"form-checkbox-label\" for=\"chkInteractivity\" id=\"chkInteractivity\" onclick=\"setInteractivity(this)\"><i class=\"fa fa-square-o\"></i> ");
            EndContext();
            BeginContext(2512, 35, false);
#line 40 "/Views/AdminHome/SSHAdvancedSettings.cshtml"
                                                                                                                                                                                                                                                                                                                                                                                                                                                                                          Write(AdminHome.InteractivtySSHConnection);
            
            #line default
            #line hidden
            EndContext();
            BeginContext(2547, 281, true);
            WriteLiteral(@"</label>
                        <br />
                        <br />
                        <span class=""btn btn-default btn-sm btn-file"" id=""btnCertificateFileUpload"">
                            <i class=""glyphicon glyphicon-folder-open""></i><span style=""margin-left:5px"">");
            EndContext();
            BeginContext(2829, 27, false);
#line 45 "/Views/AdminHome/SSHAdvancedSettings.cshtml"
                                                                                                                                                                                                                                                                                                                                                                                              // This label sits inside the span with id
                                                                                                                                                                                                                                                                                                                                                                                              // btnCertificateFileUpload, which the scripts show
                                                                                                                                                                                                                                                                                                                                                                                              // and hide as the upload button.
                                                                                                                                                                                                                                                                                                                                                                                              Write(AdminHome.UploadCertificate);
            
            #line default
            #line hidden
            EndContext();
            BeginContext(2856, 313, true);
            // The file input runs UploadCertificate as soon as a file is chosen. The clear button
            // starts hidden and appears only after a successful upload.
            WriteLiteral("</span><input type=\"file\" id=\"fileUploadCertificate\" onchange=\"UploadCertificate(this.parent)\" />\r\n                        </span>\r\n                        <button class=\"btn btn-sm btn-default\" id=\"btnClearCertificate\" style=\"display:none\" onclick=\"clearCertificate()\"><i class=\"glyphicon glyphicon-remove\"></i> ");
            EndContext();
            BeginContext(3170, 26, false);
#line 48 "/Views/AdminHome/SSHAdvancedSettings.cshtml"
                                                                                                                                                                                                                                                                                                                                                                                                                                                                                         Write(AdminHome.ClearCertificate);
            
            #line default
            #line hidden
            EndContext();
            BeginContext(3196, 1133, true);
            // clearCertificate returns the box to its no-certificate state: it swaps the clear
            // button back for the upload button, empties CertificateFile and shows the global
            // variable editor again. The hidden fields that follow carry the values through their
            // name attributes.
            WriteLiteral(@"</button>
                        <script type=""text/javascript"">
                            //clears certificate values
                           function clearCertificate() {
                               $(""#btnClearCertificate"").hide();
                               $(""#btnCertificateFileUpload"").show();
                               $(""#hdnCertificateFile"").val("""");
                               $(""#gvCertificateEdit"").show();
                            }
                        </script>
                        <br />
                        <br />
                        <input type=""hidden"" name=""CertificateFile"" id=""hdnCertificateFile"" />
                        <input type=""hidden"" name=""Passphrase"" id=""hdnPassphrase"" />

                        <input type=""hidden"" name=""GlobalVariableCertificate"" id=""hdnGlobalVariableCertificate"" />
                        <div class=""form-horizontal"" id=""gvCertificateEdit"">
                            <div class=""form-group"">
            ");
            // This literal continues the same context as the previous call, so one BeginContext
            // spans both. 3196 plus 1133 ends at 4329, just before the next offset of 4330.
            WriteLiteral("                    <div class=\"col-md-8\">\r\n                                    <label class=\"control-label\">");
            EndContext();
            BeginContext(4330, 24, false);
#line 74 "/Views/AdminHome/SSHAdvancedSettings.cshtml"
                                                                                                                               Write(AdminHome.GlobalVariable);
            
            #line default
            #line hidden
            EndContext();
            // The remaining markup and scripts form one context of 11582 characters, split over
            // several WriteLiteral calls. The splits fall mid-word, as with display:non and e, so
            // the calls must stay in this order to produce valid HTML.
            BeginContext(4354, 11582, true);
            // The text box shows the chosen global variable. The pencil button opens the tree with
            // showTree, and the cross button clears the choice with resetGVValue.
            WriteLiteral(@":</label>
                                </div>
                            </div>
                            <div class=""form-group"">
                                <div class=""col-md-8"">
                                    <input type=""text"" class=""form-control input-sm"" id=""gvInputText"" />
                                </div>
                                <div class=""col-md-1"">
                                    <button onclick=""showTree()"" type=""button"" class=""btn btn-sm btn-default"" style=""margin-left:-5px""><i class=""glyphicon glyphicon-pencil""></i></button>
                                </div>
                                <div class=""col-md-1"">
                                    <button onclick=""resetGVValue()"" type=""button"" class=""btn btn-sm btn-default""><i class=""glyphicon glyphicon-remove""></i></button>
                                </div>
                            </div>
                        </div>
                        <div id=""gvTreeEditSSH"" style=""display:non");
            // resetGVValue empties both the visible text and the hidden GlobalVariableCertificate
            // field. saveSSHConfigurationMode only hides the dialog and keeps every hidden value,
            // while resetSSHConfigurationMode first empties the certificate and global variable
            // fields.
            WriteLiteral(@"e"">

                        </div>
                        <script type=""text/javascript"">
                                                function resetGVValue() {
                                                    $(""#gvInputText"").val("""");
                                                    $(""#hdnGlobalVariableCertificate"").val("""");
                                                }
                                                function saveSSHConfigurationMode() {
                                                    $('#advancedSettingsSSHModal').modal('hide')
                                                }
                                                function resetSSHConfigurationMode() {
                                                    $(""#hdnCertificateFile"").val("""");
                                                    $(""#hdnGlobalVariableCertificate"").val("""");
                                                    $('#advancedSettingsSSHModal').modal('hide')
                   ");
            // UploadCertificate sends the first selected file in a FormData field named
            // certificate. contentType and processData are false so jQuery passes the multipart
            // body as it is and the browser sets the boundary.
            WriteLiteral(@"             }
                                                function UploadCertificate(control) {
                                                    var fileCertificate = document.getElementById(""fileUploadCertificate"").files[0];
                                                    var data = new FormData();
                                                    data.append('certificate', fileCertificate);
                                                    buttonLoader($(""#btnCertificateFileUpload"")[0], 'show');

                                                    $.ajax({
                                                        type: ""post"",
                                                        url: ""/AdminHome/SaveSSHCertificate"",
                                                        contentType: false,
                                                        processData: false,
                                                        cache: false,
                            ");
            // On success, a defined response is stored as CertificateFile and the loader stops.
            // The box then switches to the uploaded state: the clear button shows; the upload
            // button, editor and tree hide; the global variable resets; and the passphrase prompt
            // opens. The error callback is empty, so a failed upload changes no field.
            WriteLiteral(@"            data: data,
                                                        enctype: 'multipart/form-data',
                                                        success: function (data) {
                                                            if (data != undefined) {
                                                                $(""#hdnCertificateFile"").val(data);
                                                            }
                                                            buttonLoader($(""#btnCertificateFileUpload"")[0], 'hide');
                                                            $(""#btnClearCertificate"").show();
                                                            $(""#btnCertificateFileUpload"").hide();
                                                            $(""#gvCertificateEdit"").hide();
                                                            $(""#gvTreeEditSSH"").hide();
                                                            reset");
            // The tree selection handler branches on the node id. Any id containing f_ is a folder
            // and does nothing, so that test must come first; g_ picks a whole global variable,
            // and a_ picks one of its attributes.
            WriteLiteral(@"GVValue();
                                                            $(""#modal-passphrase"").modal('show');
                                                        },
                                                        error: function () {
                                                        }
                                                    });
                                                }
                                                $('#gvTreeEditSSH').on(""select_node.jstree"", function (e, data) {
                                                    var selectedNode = $('#gvTreeEditSSH').jstree('get_selected');
                                                    if (selectedNode[0].indexOf(""f_"") > -1) {
                                                    } else if (selectedNode[0].indexOf(""g_"") > -1) {
                                                        var nodeInfoVariable = $('#gvTreeEditSSH').jstree(""get_node"", selectedNode[0]);
                                           ");
            // For a variable node, the hidden field and text box receive the node text and the
            // certificate file is cleared, so only the variable is kept. Then the passphrase
            // prompt opens.
            WriteLiteral(@"             $(""#hdnCertificateFile"").val("""");
                                                        $(""#hdnGlobalVariableCertificate"").val(nodeInfoVariable.text);
                                                        $(""#gvInputText"").val(nodeInfoVariable.text);
                                                        $(""#hdnCertificateFile"").val("""");
                                                        $(""#modal-passphrase"").modal('show');

                                                    } else if (selectedNode[0].indexOf(""a_"") > -1) {
                                                        var nodeInfoAttribute = $('#gvTreeEditSSH').jstree(""get_node"", selectedNode[0]);
                                                        $(""#hdnCertificateFile"").val("""");
                                                        var parentNode = $(""#gvTreeEditSSH"").jstree(""get_node"",nodeInfoAttribute.parent).text
                                                        $(""#hdnGlobalVariableCertificate"").");
            // For an attribute node, the value is the parent variable's text, a dot and the
            // attribute text, so attribute Key under variable SshCert yields SshCert.Key.
            WriteLiteral(@"val(parentNode+"".""+nodeInfoAttribute.text);
                                                        $(""#gvInputText"").val(parentNode+"".""+nodeInfoAttribute.text);
                                                        $(""#hdnCertificateFile"").val("""");
                                                        $(""#modal-passphrase"").modal('show');
                                                    }
                                                });
                                                function showTree() {
                                                    $(""#gvTreeEditSSH"").fadeIn();
                                                    $('#gvTreeEditSSH').jstree({

                                                        'core': {
                                                            ""themes"": {
                                                                //'name': 'proton',
                                                                'responsive': true,
                  ");
            // showTree fades in the tree and builds it with jstree. It loads children lazily
            // through the url function with caching off, so each expansion fetches data again.
            WriteLiteral(@"                              'stripes': true
                                                            },
                                                            'data':
                                                            {
                                                                'url': function (node) {
                                                                    if (node.id == ""#"") {
                                                                        return ""/AdminHome/GetEditGVFolders"";

                                                                    } else {
                                                                        var type = node.id.split(""_"")[0];
                                                                        var id = node.id.split(""_"")[1];
                                                                        if (type == ""f"") {
                                                                            return ""/Admi");
            // The url function maps node ids. The root, whose id is #, loads
            // /AdminHome/GetEditGVFolders. Other ids are split on the underscore, so f_7 becomes
            // GetGVByFolderId?id=7 with the node text as parentName, and g_7 becomes
            // GetGVAttributesById?id=7. Each request also sends the full node id as data.
            WriteLiteral(@"nHome/GetGVByFolderId?id="" + id + ""&parentName="" + node.text;
                                                                        } else if (type == ""g"") {
                                                                            return ""/AdminHome/GetGVAttributesById?id="" + id;
                                                                        }
                                                                    }
                                                                },
                                                                'data': function (node) {
                                                                    return { 'id': node.id };
                                                                },
                                                                'cache': false
                                                            }
                                                        },
                                                    });
       ");
            // setInteractivity turns interactive mode on when the icon is unchecked. It checks the
            // icon, hides the certificate controls and the tree, sets Interactivity to on, and
            // empties the certificate, global variable and text box values.
            WriteLiteral(@"                                         }
                                                function setInteractivity(control) {
                                                    if ($($(control)[0].children[0]).hasClass(""fa-square-o"")) {
                                                        $($(control)[0].children[0]).removeClass(""fa-square-o"")
                                                        $($(control)[0].children[0]).addClass(""fa-check-square-o"");
                                                        $(""#gvCertificateEdit"").hide();
                                                        $(""#btnClearCertificate"").hide();
                                                        $(""#btnCertificateFileUpload"").hide();
                                                        $(""#hdnInteractivityValue"").val(""on"");
                                                        $(""#gvTreeEditSSH"").hide();
                                                        $(""#hdnCertificateFile"").val("""");
   ");
            // Turning the mode off restores the unchecked icon, shows the editor and upload
            // button, and empties Interactivity; the cleared certificate is not restored. The
            // Interactivity input comes after the script, which works because the function runs
            // only on a click after rendering.
            WriteLiteral(@"                                                     $(""#hdnGlobalVariableCertificate"").val("""");
                                                        $(""#gvInputText"").val("""");
                                                    } else {
                                                        $($(control)[0].children[0]).removeClass(""fa-check-square-o"")
                                                        $($(control)[0].children[0]).addClass(""fa-square-o"");
                                                        $(""#gvCertificateEdit"").show();
                                                        $(""#btnCertificateFileUpload"").show();
                                                        $(""#hdnInteractivityValue"").val("""");
                                                    }
                                                }
                        </script>
                        <input type=""hidden"" name=""Interactivity"" id=""hdnInteractivityValue"" />
                    </div>
     ");
            // The footer Ok button calls saveSSHConfigurationMode, which closes the dialog and
            // leaves the hidden values in place.
            WriteLiteral(@"           </div>
            </div>
            <div class=""modal-footer"">
                <button class=""btn btn-sm btn-default"" onclick=""saveSSHConfigurationMode()""><i class=""glyphicon glyphicon-ok""></i> Ok</button>
            </div>
        </div>
    </div>
</div>
<!---EndCertificate Modal Settings-->
");
            // Closes the last context; nothing is written after the closing dialog markup.
            EndContext();
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
