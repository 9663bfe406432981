/*
 * Defines a workflow activity that calls a SOAP web service through an in-process PowerShell
 * script and returns what the service sends back as XML. Execute builds the script text, passes
 * the URL, credentials, method name and parsed arguments to it as parameters, and runs it on a
 * runspace pool. The script's output objects are imported under an "Outputs" element, which is
 * then exposed as an XmlElement, its inner XML and its inner text. ParseMethodArguments turns the
 * user's argument string into an object array before the script starts. Errors are tracked, and
 * they are rethrown only when StopOnError is set.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using System.Management.Automation.Runspaces;
using System.Management.Automation;
using System.Management.Automation.Language;
using System.Xml;
using RALVIDOR.Flowster.ActivityLibrary.Communication.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Communication.Designers;
using Cryptography = RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.ActivityLibrary.Communication.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    [DisplayName("Trigger Webservice")]
    [DesignerAttribute(typeof(TriggerWebserviceDesigner))]
    [CustomDescriptionAttribute("Trigger the webservice specified in the URL parameter with the given arguments")]
    [ActivityTreePathAttribute("Flowster Solutions/Communication")]
    [ShowInToolboxAttribute(true)]
    public sealed class TriggerWebservice : RALVIDORActivityBase
    {
        public TriggerWebservice()
        {

        }

        /// <summary>
        /// Passed to New-WebServiceProxy as its -Uri value.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [CategoryAttribute("Parameters")]
        [DisplayName("URL")]
        [Description("Enter URL of the webservice")]
        [BrowsableAttribute(true)]
        [ShowDropDown(true)]
        [EditorAttribute(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> url
        {
            get;
            set;
        }

        /// <summary>
        /// The script looks this name up on the generated proxy object and invokes it, so it must
        /// match a web method that the service exposes.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [CategoryAttribute("Parameters")]
        [DisplayName("MethodName")]
        [Description("The method you wish to call")]
        [BrowsableAttribute(true)]
        [ShowDropDown(true)]
        [EditorAttribute(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> MethodName
        {
            get;
            set;
        }

        /// <summary>
        /// Parsed by ParseMethodArguments as a PowerShell array literal. For example, 'a', 'b'
        /// becomes a two-element object array.
        /// </summary>
        [DefaultValue("")]
        [CategoryAttribute("Parameters")]
        [DisplayName("MethodArguments")]
        [Description("The method arguments entered as a series of strings in the following format: 'arg1', 'arg2', ... Leave blank if no parameters are required")]
        [BrowsableAttribute(true)]
        [ShowDropDown(true)]
        [EditorAttribute(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Arguments
        {
            get;
            set;
        }

        /// <summary>
        /// Only used when User is non-empty. It is joined to User with a backslash.
        /// </summary>
        [DefaultValue("")]
        [CategoryAttribute("Parameters")]
        [DisplayName("Domain")]
        [Description("Domain of the user that will be used for authentification")]
        [BrowsableAttribute(true)]
        [ShowDropDown(true)]
        [EditorAttribute(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Domain
        {
            get;
            set;
        }

        [DefaultValue("")]
        [CategoryAttribute("Parameters")]
        [DisplayName("User")]
        [Description("The user that will be used for authentification")]
        [BrowsableAttribute(true)]
        [ShowDropDown(true)]
        [EditorAttribute(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> User
        {
            get;
            set;
        }

        /// <summary>
        /// Holds the encrypted password set at design time. Execute decrypts it only when
        /// PasswordBinding yields null at run time.
        /// </summary>
        [Description("Enter user password")]
        [CategoryAttribute("Parameters")]
        [BrowsableAttribute(true)]
        [DisplayName("Password")]
        [EditorAttribute(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// When this yields a non-null value at run time, it is decrypted instead of Password.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for connection. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [CategoryAttribute("Parameters")]
        [BrowsableAttribute(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [EditorAttribute(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        [DisplayName("Output")]
        [CategoryAttribute("Read-Only Output")]
        [Description("Outputs a XmlElement objects containing outputs from webservice")]
        [ShowDropDown(true)]
        [EditorAttribute(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<XmlElement> Output
        {
            get;
            set;
        }

        [DisplayName("OutputString")]
        [CategoryAttribute("Read-Only Output")]
        [Description("Outputs a string containing outputs in xml from webservice")]
        [ShowDropDown(true)]
        [EditorAttribute(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputString
        {
            get;
            set;
        }

        [DisplayName("OutputStringValues")]
        [CategoryAttribute("Read-Only Output")]
        [Description("Outputs a string containing outputs values from xml from webservice")]
        [ShowDropDown(true)]
        [EditorAttribute(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputStringValues
        {
            get;
            set;
        }

        #region Override methods
        /// <summary>
        /// Does nothing unless Enabled equals "Yes". In that case none of the outputs are set.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    List<PowerShell> pspublicList = new List<PowerShell>();
                    List<IAsyncResult> resultpublicList = new List<IAsyncResult>();
                    RunspacePool pool = RunspaceFactory.CreateRunspacePool();
                    pool.Open();
               
                    // Parsed before any credentials are handled, so a malformed argument string
                    // throws straight into the catch block.
                    object[] methodArgs = ParseMethodArguments(Arguments.Get(context));
                    // The param block receives every value through AddParameter below, so the URL,
                    // key and arguments are bound as values and never spliced into the script
                    // text.
                    string commandLive = "param($WebServiceUri, $UserName, $UserKey, $MethodName, $MethodArgs) ";
                    string key = "";
                    string userName = "";
                    // An empty or null User selects the anonymous branch, which builds no
                    // credential.
                    if(!String.IsNullOrEmpty(User.Get(context)))
                    {
                        if(PasswordBinding.Get(context) == null)
                        {
                            // Uses the same decryption call as the bound password, so both sources
                            // must be encrypted the same way.
                            key = Cryptography.Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                        }
                        else
                        {
                            key = Cryptography.Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                        }
                        // For example, Domain "CORP" and User "svc" give "CORP\svc". An empty
                        // Domain still leaves the leading backslash.
                        userName = Domain.Get(context) + "\\" + User.Get(context);
                        commandLive += "$Username = $UserName;";
                        commandLive += "$Password = ConvertTo-SecureString $UserKey -AsPlainText -Force; $Livecred = New-Object System.Management.Automation.PSCredential $Username, $Password; ";
                        // The proxy's Timeout is in milliseconds, so 3600000 allows the call up to
                        // one hour.
                        commandLive += "$page = New-WebServiceProxy -Uri $WebServiceUri -Credential $Livecred; $page.Timeout = 3600000; $rez = $page.$MethodName.Invoke([object[]]$MethodArgs);";
                    }
                    else
                    {
                        // Without credentials the proxy keeps its default timeout.
                        commandLive += "$page = New-WebServiceProxy -Uri $WebServiceUri; $rez = $page.$MethodName.Invoke([object[]]$MethodArgs);";
                    }
                    // Only the Output property of the method's return value is emitted by the
                    // script, so the service result must expose that member.
                    commandLive += "$rez.Output";

                    PowerShell psMSLive = PowerShell.Create();
                    psMSLive.RunspacePool = pool;
                    psMSLive.AddScript(commandLive);
                    psMSLive.AddParameter("WebServiceUri", url.Get(context));
                    psMSLive.AddParameter("UserName", userName);
                    psMSLive.AddParameter("UserKey", key);
                    psMSLive.AddParameter("MethodName", MethodName.Get(context));
                    psMSLive.AddParameter("MethodArgs", methodArgs);
                    pspublicList.Add(psMSLive);
                    // BeginInvoke starts the script asynchronously. The matching EndInvoke in the
                    // loop below blocks until it finishes.
                    resultpublicList.Add(psMSLive.BeginInvoke());
                    XmlDocument doc = new XmlDocument();

                    XmlDeclaration xmldecl;
                    xmldecl = doc.CreateXmlDeclaration("1.0", "utf-8", "yes");

                    // DocumentElement is still null here, so the declaration is simply added as
                    // the document's first child.
                    doc.InsertBefore(xmldecl, doc.DocumentElement);



                    // The root is created by doc but never appended to it. Imported nodes still
                    // get doc as their owner through root.OwnerDocument.
                    XmlElement root = doc.CreateElement("Outputs");
                    int count = 0;
                    // The list only ever holds the one PowerShell instance added above, so this
                    // runs exactly once.
                    for (; count < pspublicList.Count; count++)
                    {
                        foreach(var item in pspublicList[count].EndInvoke(resultpublicList[count]))
                        {
                            // Each emitted object's BaseObject is expected to be an XmlElement.
                            // Any other type reaches ImportNode as null, and the resulting
                            // exception is handled by the catch block. Importing deeply copies the
                            // element into doc.
                            XmlNode node = root.OwnerDocument.ImportNode(item.BaseObject as XmlElement, true);
                            root.AppendChild(node);
                        }
                    }

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    { 
                        // The foreach casts each child to XmlElement. This holds because only
                        // imported elements are appended to root.
                        foreach (XmlElement i in root)
                        {
                            this.TrackData("", i.ToString(), context);
                        }
                        // Records each child first, then the full inner XML, then the concatenated
                        // text, so a single call produces several tracking entries.
                        this.TrackData("", root.InnerXml, context);
                        this.TrackData("", root.InnerText, context);
                    }

                    // The three outputs are views of the same root. OutputStringValues has all
                    // text nodes run together with no separators.
                    Output.Set(context, root);
                    OutputString.Set(context, root.InnerXml);

                    OutputStringValues.Set(context, root.InnerText);

                    // Runs only when every step above succeeds.
                    psMSLive.Dispose();
                    pool.Close();
                    pool.Dispose();
                    pool = null;
                    psMSLive = null;
                    
                }
                catch (Exception ex)
                {
                    // Builds a message from the exception text, and adds the inner exception when
                    // one exists and renders as non-empty text.
                    String errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    this.TrackData("", errorMessage, context);

                    // When StopOnError is not "Yes", the activity completes normally after
                    // tracking, and its outputs are left unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the PowerShell parser to read the argument string as a single expression, so that
        /// no script is executed.
        /// </summary>
        private static object[] ParseMethodArguments(string arguments)
        {
            if (String.IsNullOrWhiteSpace(arguments))
            {
                // Blank or whitespace-only input means the web method takes no arguments.
                return new object[0];
            }
            Token[] tokens;
            ParseError[] errors;
            ScriptBlockAst ast = Parser.ParseInput(arguments, out tokens, out errors);
            // Rejects anything beyond one bare statement. This covers parse errors, param, begin,
            // process or dynamicparam blocks, traps, or more than one statement, as in 'a'; 'b'.
            if (errors.Length > 0 || ast.ParamBlock != null || ast.BeginBlock != null || ast.ProcessBlock != null || ast.DynamicParamBlock != null
                || ast.EndBlock == null || ast.EndBlock.Traps != null || ast.EndBlock.Statements.Count != 1)
            {
                throw new ArgumentException("The method arguments are not valid.");
            }
            PipelineAst pipeline = ast.EndBlock.Statements[0] as PipelineAst;
            // A single pipeline element that is a command expression means a value such as 'a' or
            // 1,2. A command call like Get-Date, or a pipe into another command, yields null here.
            CommandExpressionAst command = (pipeline != null && pipeline.PipelineElements.Count == 1) ? pipeline.PipelineElements[0] as CommandExpressionAst : null;
            // Redirections such as 'a' > file are refused, along with any non-expression command.
            if (command == null || command.Redirections.Count > 0)
            {
                throw new ArgumentException("The method arguments are not valid.");
            }
            ArrayLiteralAst list = command.Expression as ArrayLiteralAst;
            // A comma list becomes its elements. A lone value is wrapped as one element, so 'x'
            // gives a one-item array.
            IEnumerable<ExpressionAst> elements = list != null ? (IEnumerable<ExpressionAst>)list.Elements : new[] { command.Expression };
            // SafeGetValue evaluates only constant-like expressions and throws on anything it
            // cannot evaluate without running code, such as variables or method calls.
            return elements.Select(e => e.SafeGetValue()).ToArray();
        }
        #endregion
    }
}
