using System;
using System.IO;
using System.Activities;
using System.ComponentModel;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel.Design;
using System.Collections.Specialized;
using System.Net;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Communication.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.Communication
{
	/// <summary>
	/// Interaction logic for SyncronizeFolders
	/// Syncronizes a local folder/file with an FTP Server
	/// </summary>
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
	[DisplayName("Synchronize Folder/File")]
	[CustomDescription("Performs a one way synchronization of a folder/File")]
	[ActivityTreePath("Flowster Solutions/Communication/FTP")]
	[Designer(typeof(SyncronizeFoldersDesigner))]
	[ShowInToolbox(true)]
	public sealed class SyncronizeFolders : RALVIDORActivityBase
	{
		#region Properties

		#region Category : Parameters
		[Category("Parameters")]
		[DisplayName("Connection")]
		[Description("FTP Connection. The Output from Connect To FTP Server activity should be used as Input for this parameter.")]
		[Browsable(true)]
		[RequiredArgument]
		[DefaultValue("")]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<Object> session { get; set; }

		[Category("Parameters")]
		[DisplayName("Remote Folder")]
		[Description("Enter the path of the Folder from the FTP server. E.g. 'MyFiles/uploads'")]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		[Browsable(true)]
		[RequiredArgument]
		[DefaultValue("")]
		[ShowDropDown(true)]
		public InArgument<string> RemoteFolder { get; set; }

		[Category("Parameters")]
		[DisplayName("Local Folder")]
		[Description("Enter the full path of the Local Folder or select it with the Folder Browser. E.g. 'C:\\Users\\Desktop' ")]
		[Editor(typeof(FolderBrowserEditor), typeof(DialogPropertyValueEditor))]
		[Browsable(true)]
		[RequiredArgument]
		[DefaultValue("")]
		[ShowDropDown(true)]
		public InArgument<string> FolderPath { get; set; }

		/// <summary>
		/// This is a plain string rather than an argument, so it is fixed at design time and cannot
		/// be bound to a variable.
		/// </summary>
		[Category("Parameters")]
		[DisplayName("Master Folder")]
		[Description("Determines which folder is the master.")]
		[Editor(typeof(MasterFolderEditor),typeof(PropertyValueEditor))]
		[Browsable(true)]
		[DefaultValue("")]
		[RequiredArgument]
		public string MasterFolder { get; set; }

		/// <summary>
		/// The filter is evaluated per run and passed unchanged to syncronizeFolders.
		/// </summary>
		[Category("Parameters")]
		[DisplayName("Filter")]
		[Description("Select the document type which you would like to be syncronized")]
		[Editor(typeof(DocumentTypeEditor), typeof(ExtendedPropertyValueEditor))]
		[Browsable(true)]
		[RequiredArgument]
		[DefaultValue("")]
		[ShowDropDown(true)]
		public InArgument<string> DocumentType { get; set; }
		#endregion

		#region Category : Read-Only Output

		[Category("Read-Only Output")]
		[DisplayName("Output status")]
		[Description("Outputs the result status. If the folders were syncronized successfully then TRUE, otherwise FALSE.")]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
		public OutArgument<bool> Output { get; set; }

		#endregion
		#endregion //Properties

		#region Constructor

		/// <summary>
		/// Default ctor
		/// </summary>
		public SyncronizeFolders()
		{
			// Defaults set here make a newly placed activity treat the FTP side as master and
			// include every document type.
			MasterFolder = MasterFolderEditor.MasterFolder.Remote.ToString();
			DocumentType = DocumentTypeEditor.DocumentType.All.ToString();
		}


		#endregion // Constructor

		#region Methods
		#region SendWebRequest
		/// <summary>
		/// Validates sender
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="certificate"></param>
		/// <param name="chain"></param>
		/// <param name="policyErrors"></param>
		/// <returns></returns>
		private static bool ValidateRemoteCertificate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors policyErrors)
		{
			//Checking to see that there are no errors in the validation if so it will return FALSE
			return policyErrors == System.Net.Security.SslPolicyErrors.None;
		}
		/// <summary>
		/// Makes web requests via HTTP and returns the result
		/// </summary>
		/// <param name="data">The HTTP data to be submitted</param>
		/// <param name="messagePriority">POST or GET</param>
		/// <param name="url">The resource location that the data will be submitted to</param>
		/// <param name="sendEmailStatusCode">Where the status code is returned to</param>
		/// <returns></returns>
		private static string SendHTTPRequest(System.Collections.Specialized.NameValueCollection data, string messagePriority, string url, out System.Net.HttpStatusCode sendEmailStatusCode, System.Net.NetworkCredential credentials)
		{
			//Create the data to be sent
			System.Text.StringBuilder dataBuilder = new System.Text.StringBuilder();

			// Every pair is followed by '&', so keys a=1 and b=2 give "a=1&b=2&". Keys and values
			// are appended exactly as given.
			foreach (string dataKey in data)
			{
				dataBuilder.Append(dataKey + "=" + data[dataKey] + "&");
			}

			//Add querystring to the url if the web request method is get
			if (messagePriority == "GET" && data.Count > 0)
			{
				// For GET the pairs travel only in the query string and no request body is
				// written.
				url = url + "?" + dataBuilder.ToString();
			}

			//Validate the server certificate
			System.Net.ServicePointManager.ServerCertificateValidationCallback += new System.Net.Security.RemoteCertificateValidationCallback(ValidateRemoteCertificate);

			//Create the web request
			System.Net.HttpWebRequest sendEmailWebRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);

			//Make the web request the required type
			sendEmailWebRequest.Method = messagePriority;
			sendEmailWebRequest.Accept = "*/*";
			// The form content type is set for GET as well as POST.
			sendEmailWebRequest.ContentType = "application/x-www-form-urlencoded";

			// A null credentials argument leaves the request's default credentials in place.
			if (credentials != null)
				sendEmailWebRequest.Credentials = credentials;

			//Push the data to the stream if the web request method is post
			if (messagePriority == "POST")
			{
				//Push the data to the web request
				using (System.IO.Stream webRequestStream = sendEmailWebRequest.GetRequestStream())
				{
					using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream())
					{
						using (System.IO.BinaryWriter binaryWriter = new System.IO.BinaryWriter(memoryStream))
						{
							// The body is encoded with code page 1252. The byte[] overload of
							// BinaryWriter.Write emits the raw bytes with no length prefix, so the
							// stream holds just the form text.
							binaryWriter.Write(System.Text.Encoding.GetEncoding(1252).GetBytes(dataBuilder.ToString()));
							memoryStream.WriteTo(webRequestStream);
						}
					}
				}
			}

			return GetWebResponse(sendEmailWebRequest, out sendEmailStatusCode);
		}

		/// <summary>
		/// Gets the webrequest
		/// </summary>
		/// <param name="sendEmailWebRequest"></param>
		/// <param name="sendEmailStatusCode"></param>
		/// <returns></returns>
		public static string GetWebResponse(System.Net.HttpWebRequest sendEmailWebRequest, out System.Net.HttpStatusCode sendEmailStatusCode)
		{
			//Validate the server certificate
			System.Net.ServicePointManager.ServerCertificateValidationCallback += new System.Net.Security.RemoteCertificateValidationCallback(ValidateRemoteCertificate);

			//Get the response
			using (System.Net.HttpWebResponse sendEmailWebResponse = (System.Net.HttpWebResponse)sendEmailWebRequest.GetResponse())
			{
				//Get the status code
				sendEmailStatusCode = sendEmailWebResponse.StatusCode;

				//Get the data back if the response was successful (Connection Made)
				if (sendEmailStatusCode == System.Net.HttpStatusCode.OK)
				{
					//Get the response stream
					using (System.IO.Stream sendEmailWebResponseStream = sendEmailWebResponse.GetResponseStream())
					{
						//Get the content of the stream
						using (System.IO.StreamReader sendEmailWebResponseReader = new System.IO.StreamReader(sendEmailWebResponseStream))
						{
							//Add the stream to a string builder
							System.Text.StringBuilder output = new System.Text.StringBuilder();
							// Only a 200 response is read. Other success codes make the method
							// return null, and error codes make GetResponse throw a WebException
							// before this point.
							char[] read = new char[256];
							int count = sendEmailWebResponseReader.Read(read, 0, 256);

							// Read returns 0 only at the end of the stream, and each pass appends
							// at most 256 characters.
							while (count > 0)
							{
								output.Append(read, 0, count);
								count = sendEmailWebResponseReader.Read(read, 0, 256);
							}

							//Return the response content
							return output.ToString();
						}
					}
				}

				//Return nothing if there was no response data
				return null;
			}
		}
		#endregion

		/// <summary>
		/// Execute the activity
		/// </summary>
		/// <param name="context">NativeActivityContext - Provides access to activity execution environment</param>
		/// <remarks>
		/// Updates the output argument
		/// </remarks>
		protected override void Execute(NativeActivityContext context)
		{

			// When the activity is disabled, no synchronization happens and Output is left unset
			// rather than set to false.
			if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
			{
				// RemoteFolder, FolderPath and DocumentType are evaluated for each run, while
				// MasterFolder is the design-time string. If the connection is not an FTPService,
				// the cast yields null and the call throws into the catch.
				try
				{
					(session.Get(context) as Classes.FTPService).syncronizeFolders(RemoteFolder.Get(context), FolderPath.Get(context), MasterFolder, DocumentType.Get(context));
					// Output becomes true only after syncronizeFolders has returned without
					// throwing.
					Output.Set(context, true);
					if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
					{
						this.TrackData("", "Syncronization succeeded", context);
					}
				}
				catch (Exception ex)
				{
					// False is set before the error is logged, so Output is already false even
					// when StopOnError rethrows below.
					Output.Set(context, false);
					string ExceptionMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
					if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
					{
						ExceptionMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
					}
					// Errors are always logged. Unless StopOnError is Yes, the run ends normally
					// with Output false.
					this.TrackData("", "Error : " + ExceptionMessage, context);
					if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
					{
						// The new Exception carries only the composed message, so the original
						// exception type is not visible to the caller.
						throw new Exception(ExceptionMessage);
					}
				}
			}
	
		}

		#endregion // Methods

			

	}
}
