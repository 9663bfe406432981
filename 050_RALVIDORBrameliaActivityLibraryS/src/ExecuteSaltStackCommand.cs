/*
 * Runs a SaltStack function against a target through the REST API, reusing the session opened by
 * ConnectToSaltStackHost. Execute casts InputConnection to SSConnection and reads the function,
 * target and arguments. It then calls PostCommand, which turns the stored login URL into the
 * /minions endpoint, POSTs the form with the token in X-Auth-Token and returns the raw YAML body.
 * That text is set on Output and optionally tracked. The connect activity must run first so the
 * connection holds a token and URL. Errors are tracked, and they are rethrown only when
 * StopOnError is Yes.
 */
using System;
using System.ComponentModel;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Net;
using System.Web.Script.Serialization;
using System.Collections.Generic;
using System.Linq;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.Text;
using RALVIDOR.Flowster.ActivityLibrary.SaltStack.Activities.classes;
using RALVIDOR.Flowster.ActivityLibrary.SaltStack.Designers;
using RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.ActivityLibrary.SaltStack.Activities
{
    #region ExecuteSaltStackCommand
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.cmdline_16x16.png")]

    [DisplayName("Execute Command")]
    [CustomDescription("Executes a salt stack command")]
    [ActivityTreePath("Flowster Solutions/SaltStack/Rest API")]
    [ShowInToolbox(true)]
    [Designer(typeof(ExecuteSaltStackCommand))]
    public sealed class ExecuteSaltStackCommand : RALVIDORActivityBase
    {
        public ExecuteSaltStackCommand()
        {
        }


        #region Parameters

        /// <summary>
        /// Must receive the SSConnection object from the connect activity; Execute casts it
        /// directly to that type.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("The output from an Salt Stack Connection activity should be used")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> InputConnection
        {
            get; set;
        }

        [Description("Enter the Target Username for SaltStack")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Target Username")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> Username
        {
            get;
            set;
        }

        [Description("Enter the password for the target username provided")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Target Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public String Password
        {
            get;
            set;
        }

        [Description("Bind to a variable containing the encrypted password for the SaltStack target. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Target Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> PasswordBinding
        {
            get;
            set;
        }

        /// <summary>
        /// Sent URL-encoded as the tgt form field of the request.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Target name / IP address")]
        [Description("Enter DNS name or IP address of the SaltStack target")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> Hostname
        {
            get;
            set;
        }


        /// <summary>
        /// Sent URL-encoded as the fun form field; e.g. cmd.run.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Function")]
        [Description("Enter the SaltStack function e.g. cmd.run")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> SaltFunction
        {
            get;
            set;
        }


        /// <summary>
        /// Sent as a single arg field, and an empty string leaves arg out. A null value still adds
        /// arg= with an empty value, because only the empty string is checked.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Function Arguments")]
        [Description("Enter the function arguments e.g. 'ls -l'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> SaltArguments
        {
            get;
            set;
        }
        #endregion
        #region Outputs

        /// <summary>
        /// Raw response body as text; it is not parsed.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Output of SaltStack result")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output
        {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// Builds a path under the common application data folder; if the folder lookup throws, an
        /// empty string is returned instead.
        /// </summary>
        static string CookieIPA()
        {
            try
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions", "Flowster Studio", "Designer", "IPACookie.cookie");
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// The client parameter defaults to local, and Execute calls this without it, so every
        /// command from this activity uses the local client.
        /// </summary>
        public string PostCommand(string ipAddress, string password, string username, string token, string function, string target, string args, string client = "local")
        {
            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(new Uri(ipAddress.Replace("/login", "/minions")));
            StringBuilder sb = new StringBuilder();
            if (args != "")
            {
                // Each value is URL-encoded; e.g. cmd.run with arguments ls -l gives fun=cmd.run
                // and arg=ls+-l.
                sb.Append("fun=" + WebUtility.UrlEncode(function) + "&tgt=" + WebUtility.UrlEncode(target) + "&client=" + WebUtility.UrlEncode(client) + "&arg=" + WebUtility.UrlEncode(args));
            }
            else
            {
                sb.Append("fun=" + WebUtility.UrlEncode(function) + "&tgt=" + WebUtility.UrlEncode(target) + "&client=" + WebUtility.UrlEncode(client));
            }

            // URL encoding leaves only ASCII, so this byte count matches the characters sent.
            byte[] dataBytes = Encoding.ASCII.GetBytes(sb.ToString());
            webRequest.Method = "POST";
            // ContentLength is set from the encoded bytes before the stream is opened, and it must
            // match what is written below.
            webRequest.ContentLength = dataBytes.Length;
            webRequest.ContentType = "application/x-www-form-urlencoded";
            // The token from the login authorises this call; the stored username and password are
            // not sent.
            webRequest.Headers.Add("X-Auth-Token", token);
            // Asks for YAML, unlike the login request, which asks for JSON; Output therefore
            // receives YAML text.
            webRequest.Accept = "application/x-yaml";

            try
            {
                using (Stream postStream = webRequest.GetRequestStream())
                {
                    postStream.Write(dataBytes, 0, dataBytes.Length);
                }

                using (HttpWebResponse response = (HttpWebResponse)webRequest.GetResponse())
                {
                    // The whole body is returned as one string.
                    return new StreamReader(response.GetResponseStream()).ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                // Only the message of the original exception is kept, and it is not attached as
                // InnerException.
                throw new Exception("An error occured trying to get the access token: " + ex.Message);
            }
        }
        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is not Yes, no request is made and Output stays unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    string password1 = "";

                    if (PasswordBinding.Get(context) == null)
                    {
                        password1 = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        password1 = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }

                    // A direct cast: a null connection makes the next line throw
                    // NullReferenceException, and another object type throws InvalidCastException;
                    // the catch below handles both.
                    RALVIDOR.Flowster.ActivityLibrary.SaltStack.Activities.classes.SSConnection conn = (RALVIDOR.Flowster.ActivityLibrary.SaltStack.Activities.classes.SSConnection)InputConnection.Get(context);
                    // Hostname goes in as the target, and the URL and token come from the stored
                    // connection.
                    string output = PostCommand(conn.ipAddress, conn.password, conn.username, conn.stoken, SaltFunction.Get(context), Hostname.Get(context), SaltArguments.Get(context));
                    Output.Set(context, output);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output", output, context);
                    }
                }
                catch (Exception ex)
                {
                    //track the error and rethrow the exception to the calling xaml
                    TrackData("", "Error: " + ex.Message, context);
                    // Message tracked and, if StopOnError is Yes, rethrown; otherwise execution
                    // continues with Output unset.
                    string e = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        e += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", e, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new System.Exception(e);
                    }
                }
            }
        }
    }
    #endregion
}
