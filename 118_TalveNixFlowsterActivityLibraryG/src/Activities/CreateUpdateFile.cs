/*
 * Commits text to a file in a GitHub repository, creating or updating it, using the connection
 * object produced by the Connect activity. Execute validates the required arguments and casts the
 * bound connection back to GitHubAccessToken. It then calls GetContent, which takes the text from
 * a Stream in Content, from a file on disk named by FilePath, or from a plain string in Content,
 * checked in that order. Only the file-name part of FilePath is sent, together with the branch,
 * commit message and optional author and committer. The client's result is serialized to JSON for
 * tracking, and exceptions go to ThrowException with the method name.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Text;
using RALVIDOR.Flowster.ActivityLibrary.GitHub.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using TalveNix.Flowster.ActivityLibrary.GitHub.Classes;
using TalveNix.Flowster.ActivityLibrary.GitHub.Helpers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using TalveNix.Flowster.ActivityLibrary.GitHub.Interfaces;
using IGitHubClient = TalveNix.Flowster.ActivityLibrary.GitHub.Interfaces.IGitHubClient;
using System.IO;
using System.Activities.Presentation.PropertyEditing;
using Newtonsoft.Json;
using Octokit;

namespace TalveNix.Flowster.ActivityLibrary.GitHub.Activities
{
	/// <summary>
	/// The designer attribute points at GetRepositoryDesigner, so layout changes made there also
	/// show up for this activity.
	/// </summary>
	[Designer(typeof(GetRepositoryDesigner))]
	[DisplayName("Create / Update file")]
	[CustomDescription("Creates or updates file in a GitHub repository.")]
	[ActivityTreePath("Flowster Solutions/DevOps/GitHub")]
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
	[ShowInToolbox(true)]
	public class CreateUpdateFile : RALVIDORActivityBase
	{
		/// <summary>
		/// The connection to the github server
		/// </summary>
		[RequiredArgument]
		[Category("Parameters")]
		[DisplayName("GitHub Connection")]
		[Description("Enter the GitHub AccessToken for the connection to GitHub.")]
		[Browsable(true)]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<object> GitHubAccessTokenInput
		{
			// Meant to be bound to the GitHub Connection output of the Connect activity; because
			// it is declared as object, a wrong type is only detected at run time.
			get;
			set;
		}

        /// <summary>
        /// Repository name
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Repository Name")]
        [Description("Enter the name of the repository.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> RepositoryName
        {
            get;
            set;
        }

		/// <summary>
		/// Commit Message
		/// </summary>
		[RequiredArgument]
		[Category("Parameters")]
		[DisplayName("Commit Message")]
		[Description("Enter your commit message.")]
		[Browsable(true)]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CommitMessage
		{
			get;
			set;
		}

		/// <summary>
		/// The content of the file in a string or a stream.
		/// </summary>
		[Category("Parameters")]
		[DisplayName("File Content")]
		[Description("Enter the content of the file that should be created/updated in the GitHub repository (use Import File Stream String).")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<object> Content { get; set; }

		/// <summary>
		/// The file path and name.
		/// </summary>
		[DefaultValue("")]
		[RequiredArgument]
		[Category("Parameters")]
		[DisplayName("File Path")]
		[Description("Specify the filename and extension (if using Import File Stream String) or a valid full path of the file to be be created/updated in the GitHub repository. If using a valid full path, the value of the File Content field will be ignored.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Editor(typeof(FileBrowserEditor), typeof(DialogPropertyValueEditor))]
		[ShowDropDown(true)]
		public InArgument<string> FilePath { get; set; }

		/// <summary>
		/// The branch name.
		/// </summary>
		[Category("Parameters")]
		[DisplayName("Branch")]
		[Description("Enter the name of the branch (default=master)")]
		[Browsable(true)]
		[ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Branch
		{
			// Only null falls back to master in Execute; an empty string is passed to the client
			// unchanged.
			get;
			set;
		}

		/// <summary>
		/// The committer name.
		/// </summary>
		[Category("Parameters")]
		[DisplayName("Committer Name")]
		[Description("Enter the committer name.")]
		[Browsable(true)]
		[ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CommitterName
		{
			get;
			set;
		}

		/// <summary>
		/// The committer email.
		/// </summary>
		[Category("Parameters")]
		[DisplayName("Committer Email")]
		[Description("Enter the committer e-mail.")]
		[Browsable(true)]
		[ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CommitterEmail
		{
			get;
			set;
		}

		/// <summary>
		/// The author name.
		/// </summary>
		[Category("Parameters")]
		[DisplayName("Author Name")]
		[Description("Enter the author name.")]
		[Browsable(true)]
		[ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> AuthorName
		{
			get;
			set;
		}

		/// <summary>
		/// The author email.
		/// </summary>
		[Category("Parameters")]
		[DisplayName("Author Email")]
		[Description("Enter the author e-mail.")]
		[Browsable(true)]
		[ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> AuthorEmail
		{
			get;
			set;
		}

		/// <summary>
		/// The get repository query output
		/// </summary>
		[Category("Read-Only Output")]
		[DisplayName("Repository JSON Result")]
		[Description("Outputs the json for the queried repository.")]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
		public OutArgument<string> RepositoryJsonResult { get; set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="CreateUpdateFile" /> class.
		/// </summary>
		public CreateUpdateFile()
		{
		}

		/// <summary>
		/// When implemented in a deriving class, this method is used to initiate execution of activity work.
		/// </summary>
		/// <param name="context">Object to be used during execution.</param>
		protected override void Execute(NativeActivityContext context)
		{
			if (Enabled == YesNoEditor.YesNo.Yes.ToString())
			{
				try
				{
					// Content is not part of this check, and FilePath only has to be non-null, so
					// an empty path passes here and GetContent decides where the text comes from.
					if (!string.IsNullOrWhiteSpace(RepositoryName.Get(context)) && FilePath.Get(context) != null && !string.IsNullOrWhiteSpace(CommitMessage.Get(context)) && GitHubAccessTokenInput.Get(context) != null)
					{
						// as yields null when the bound value is anything other than a
						// GitHubAccessToken, which leads to the connection message below rather
						// than an exception.
						var accesToken = GitHubAccessTokenInput.Get(context) as GitHubAccessToken;

						if (accesToken != null)
						{
							// null here means no text could be found, e.g. Content unbound and
							// FilePath not naming an existing file.
							var content = GetContent(context);

							if (content != null)
							{
								// Directories are stripped: C:\temp\notes.txt becomes notes.txt,
								// and a bare name such as notes.txt stays as it is.
								var filename = Path.GetFileName(FilePath.Get(context));

								using (IGitHubClient client = new RestGitHubClient(accesToken))
								{
									// An author is sent only when both name and email are
									// non-blank; a name without an email gives null. The timestamp
									// is the local time at which the activity runs, and the
									// committer on the next line follows the same rule.
									var authorObject = !string.IsNullOrWhiteSpace(AuthorName.Get(context)) && !string.IsNullOrWhiteSpace(AuthorEmail.Get(context)) ? new Committer(AuthorName.Get(context), AuthorEmail.Get(context), DateTimeOffset.Now) : null;
									var committerObject = !string.IsNullOrWhiteSpace(CommitterName.Get(context)) && !string.IsNullOrWhiteSpace(CommitterEmail.Get(context)) ? new Committer(CommitterName.Get(context), CommitterEmail.Get(context), DateTimeOffset.Now) : null;
  
                                    // Arguments go to CreateOrUpdateFile in the order repository,
                                    // file name, content, message, branch, an empty string,
                                    // author, committer; whatever the call returns is serialized
                                    // with Json.NET.
                                    var jsonRepository = JsonConvert.SerializeObject(client.CreateOrUpdateFile(RepositoryName.Get(context), filename, content, CommitMessage.Get(context), Branch.Get(context) != null ? Branch.Get(context) : "master", "", authorObject, committerObject));

                                    // The JSON is written only to tracking, and only when
                                    // TrackOutputs is Yes.
                                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
										TrackData("CreateUpdateFile", "Result  -> " + Environment.NewLine + jsonRepository, context);
								}
							}
							else
							{
								if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
									TrackData("CreateUpdateFile", string.Format("The content of the file could not be read or the file path does not exist.", Content.Get(context)), context);
							}
						}
						else
						{
							if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
								TrackData("CreateUpdateFile", "Connection to Github could not be established. Please check your connection token.", context);
						}
					}
					else
					{
						if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
							TrackData("CreateUpdateFile", "Mandatory parameters were null or empty.", context);
					}
				}
				catch (Exception ex)
				{
					// This catch covers cast failures inside GetContent as well as errors raised
					// by the client.
					ThrowException(context, ex, "Execute");
				}
			}
		}

		/// <summary>
		/// Reports whether input is a T or can be converted to one, without keeping the converted
		/// value. A MemoryStream returns true at the is check; a string tested against Stream makes
		/// Convert.ChangeType throw, the exception is swallowed and false results; null gives false
		/// because ChangeType returns null for a reference-type target.
		/// </summary>
		private static bool TryConvertTo<T>(object input)
		{
			if (input is T)
				return true;

			object obj = null;

			try
			{
				obj = Convert.ChangeType(input, typeof(T));
			}
			catch (Exception)
			{
			}

			// A conversion that returns null also counts as false.
			if (obj != null)
				return true;

			return false;
		}

		/// <summary>
		/// A string in Content is ignored whenever FilePath names an existing file, because the
		/// disk check comes first; null is returned only when Content is null and FilePath names no
		/// existing file.
		/// </summary>
		private string GetContent(NativeActivityContext context)
		{
			string content = null;

			if (TryConvertTo<Stream>(Content.Get(context)))
			{
				// The stream is read as UTF-8 from its current position, and disposing the
				// StreamReader also closes the caller's stream, so that stream cannot be read
				// again after this activity.
				using (var sr = new StreamReader((Stream)Content.Get(context), Encoding.UTF8))
				{
					content = sr.ReadToEnd();
				}
			}
			else if (File.Exists(FilePath.Get(context)))
			{
				// This reader uses StreamReader's default encoding detection instead of forcing
				// UTF-8.
				using (var sr = new StreamReader(FilePath.Get(context)))
				{
					content = sr.ReadToEnd();
				}
			}
			else
			{
				// A non-null Content that is neither a Stream nor a string throws
				// InvalidCastException here, which the catch in Execute handles.
				content = (string)Content.Get(context);
			}

			return content;
		}
	}
}
