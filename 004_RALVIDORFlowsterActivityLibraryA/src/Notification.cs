/*
 * Sends approval notification emails from a workflow activity and reports each recipient's send
 * result through output arguments. Execute reads the mail settings and decrypts the password, then
 * takes one of two paths. If the usersWithMails dictionary is null or empty, it splits the users
 * string on ';', resolves each account through Active Directory with GetUser into a sorted
 * name-to-email list, and mails each entry that has an address. Otherwise it mails each dictionary
 * pair directly. sendMail uses SmtpClient when SSL is off and the PowerShell Send-MailMessage
 * cmdlet when it is on. Exceptions are caught in Execute, logged, and rethrown only when
 * StopOnError is Yes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.DirectoryServices;
using System.Net.Mail;
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Approval.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using System.Activities;
using System.Activities.Expressions;
using System.Text.RegularExpressions;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;

namespace RALVIDOR.Flowster.ActivityLibrary.Approval.Activities
{
	/// <summary>
	/// Designer-facing workflow activity. All behaviour runs in Execute, which reads the bound
	/// arguments from the NativeActivityContext on each run.
	/// </summary>
	[
		DisplayName("Notification"),
		CustomDescription("Sends the Workflow Approval Notifications to the selected users."),
		ActivityTreePath("Flowster Solutions/Approval"),
		ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png"),
		Designer(typeof(NotificationDesigner)),
		ShowInToolbox(true)
	] 
	public sealed class Notification : RALVIDORActivityBase
	{
		/// <summary>
		/// Sets the designer defaults. sendNotifications starts as "Yes", and the template carries
		/// the %user% and %link% placeholders that Execute replaces for each recipient.
		/// </summary>
		public Notification()
		{
			sendNotifications = YesNoEditor.YesNo.Yes.ToString();

			emailSubject = new InArgument<string>()
			{
				Expression = new Literal<string>("Workflow Approval Request")
			};
			emailMessageTemplate = new InArgument<string>()
			{
				Expression = new Literal<string>(@"Dear %user%, a workflow requests your approval. <br/><br/>Please visit %link% for more details.")
			};
		}

		#region Input Parameters

		/// <summary>
		/// Plain string compared with YesNo.Yes.ToString(). Any other value skips sending. The AD
		/// path still builds and sets its outputs, while the dictionary path then sets nothing.
		/// </summary>
		[
			Category("Email Details"),
			DisplayName("Send Notifications"),
			Description("Send Notifications to users"),
			Browsable(true),
			Editor(typeof(YesNoEditor), typeof(PropertyValueEditor))
		]
		public string sendNotifications { get; set; }
		
		[
			Category("Email Details"),
			DisplayName("Email Subject"),
			Description("Email Subject"),
			Browsable(true),
			DefaultValue("Workflow Approval Request"),
		    ShowDropDown(true),
			Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))
		]
		public InArgument<string> emailSubject { get; set; }

		/// <summary>
		/// Supports the placeholders %link% (Portal Url) and %user% (display name or dictionary
		/// key). %domain% is only replaced on the usersWithMails path.
		/// </summary>
		[Category("Email Details"),
			DisplayName("Email MessageTemplate"),
			Description("Email Message Template"),
			Browsable(true),
		    DefaultValue("Dear %user%, a workflow requests your approval. Please visit %link% for more details."),
		    ShowDropDown(true),
			Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))
		]
		public InArgument<string> emailMessageTemplate { get; set; }

		/// <summary>
		/// Semicolon-separated account names. Entries equal to "-1" are dropped. It is ignored
		/// entirely when usersWithMails has at least one entry.
		/// </summary>
		[
			Category("Parameters"),
			DisplayName("Users"),
			Description("Enter the users(sAMAccountName) separated by ';' "),
			Browsable(true),
		    ShowDropDown(true),
			Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))
		]
		public InArgument<string> users { get; set; }

		[
			Category("Parameters"),
			DisplayName("UsersWithMails"),
			Description("Dictionary sent from Flowster containing users and email addresses. It overrides Users parameter"),
			Browsable(true),
			ShowDropDown(true),
			Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))
		]
		public InArgument<Dictionary<string, string>> usersWithMails { get; set; }

		[
			Category("Parameters"),
			DisplayName("AD host"),
			Description("Enter Active Directory host."),
			Browsable(true),
			ShowDropDown(true),
			Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))
		]
		public InArgument<string> ADhost { get; set; }

		[
			Category("Parameters"),
			DisplayName("Portal Url"),
			Description("Enter Portal website URL."),
			Browsable(true),
			ShowDropDown(true),
			Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))
		]
		public InArgument<string> WSSPurl { get; set; }

		/// <summary>
		/// Encrypted text that is decrypted with TripleDES only when PasswordBinding evaluates to
		/// null.
		/// </summary>
		[
			Category("Email Server"),
			DisplayName("Password"),
			Description("Enter the password for the email server"),
			Browsable(true),
			Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))
		]
		public string Password { get; set; }
		/// <summary>
		/// When this evaluates to a non-null value, it is decrypted and used instead of Password.
		/// </summary>
		[
			Category("Email Server"),
			DisplayName("Password Binding"),
			Description("Bind to a variable containing the encrypted password for the email server"),
			Browsable(true),
			ShowDropDown(true),
			Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))
		]
		public InArgument<string> PasswordBinding { get; set; }


		/// <summary>
		/// Lowercased and trimmed before use. It picks the AD attribute for the address: "exchange"
		/// reads proxyAddresses, "email" reads email, and "mail" or any other value reads mail.
		/// </summary>
		[
			Category("Email Server"),
			DisplayName("Email System"),
			Description("Enter email system."),
			Browsable(true),
			ShowDropDown(true),
			Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))
		]
		public InArgument<string> EmailSystem { get; set; }

		/// <summary>
		/// Parsed with bool.Parse for every send, so it must read True or False in any letter case.
		/// Empty or other text throws a FormatException, which reaches Execute's handler.
		/// </summary>
		[
			Category("Email Server"),
			DisplayName("SSL"),
			Description("Specify whether email server security is enabled. 'True' for enabled, otherwise 'False'"),
			Browsable(true),
			ShowDropDown(true),
			Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))
		]
		public InArgument<string> EmailSSL { get; set; }

		/// <summary>
		/// Kept as a string. The SmtpClient path parses it with Int32.Parse, and the PowerShell
		/// path passes it through as text.
		/// </summary>
		[
			Category("Email Server"),
			DisplayName("Port"),
			Description("Enter email server port."),
			Browsable(true),
			ShowDropDown(true),
			Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))
		]
		public InArgument<string> EmailPort { get; set; }

		[
			Category("Email Server"),
			DisplayName("Username"),
			Description("Enter email server username"),
			Browsable(true),
			ShowDropDown(true),
			Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))
		]
		public InArgument<string> EmailUsername { get; set; }

		[
			Category("Email Details"),
			DisplayName("From Address"),
			Description("Enter email From address."),
			Browsable(true),
			ShowDropDown(true),
			Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))
		]
		public InArgument<string> EmailFromAddress { get; set; }

		[
			Category("Email Server"),
			DisplayName("Server"),
			Description("Enter email server (name or ip)."),
			Browsable(true),
			ShowDropDown(true),
			Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))
		]
		public InArgument<string> EmailHost { get; set; }

		
		#endregion

		#region Output Parameters

		/// <summary>
		/// Set only on the Active Directory path. Each entry is "displayName;email", and the email
		/// part can be empty.
		/// </summary>
		[
			Category("Read-Only Output"),
			DisplayName("Output Users and Emails"),
			Description("Outputs a collection of strings of the format: 'user;email'"),
			ShowDropDown(true),
			Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))
		]
		public OutArgument<Collection<string>> OutputCollection { get; set; }

		[
			Category("Read-Only Output"),
			DisplayName("Output Email Status"),
			Description("Outputs a collection of strings representing the sent emails status(true/false): 'status: address'"),
			ShowDropDown(true),
			Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))
		]
		public OutArgument<Collection<string>> OutputEmailsStatus { get; set; }

		/// <summary>
		/// Set only on the Active Directory path, to the number of entries added to
		/// OutputCollection.
		/// </summary>
		[
			Category("Read-Only Output"),
			DisplayName("Output Collection Count"),
			Description("Outputs an integer equal to the Output Collection count."),
			ShowDropDown(true),
			Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))
		]
		public OutArgument<int> CollectionCount { get; set; }

		[
			Category("Read-Only Output"),
			DisplayName("Output SQL Connection"),
			Description("Output SQL Session"),
			ShowDropDown(true),
			Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))
		]
		public OutArgument<Object> OutputConnection { get; set; }

		#endregion

		#region private methods

		/// <summary>
		/// Sends one message. With ssl false, any exception (bad address, unparsable port, SMTP
		/// failure) is caught and turned into a false result. With ssl true, cmdlet errors are
		/// thrown as an Exception, so failures surface in Execute's handler instead of as a
		/// returned value.
		/// </summary>
		private Boolean sendMail(string host, string port, bool ssl, string user, string password, string fromAddress, string toAddress, string subject, string content)
		{
			if (!ssl)
			{

				try
				{
					MailMessage MyMessage = new MailMessage();
					MailAddress sendTo = new MailAddress(toAddress);
					MyMessage.To.Add(sendTo);
					MyMessage.IsBodyHtml = true;
					MyMessage.From = new MailAddress(fromAddress);
					MyMessage.Subject = subject;
					// The content travels as a text/html alternate view, and Body is left unset.
					AlternateView htmlView = AlternateView.CreateAlternateViewFromString(content, null, "text/html");
					MyMessage.AlternateViews.Add(htmlView);

					SmtpClient MySmtp = new SmtpClient
					{
						Host = host,
						Credentials = new System.Net.NetworkCredential(user,
							password),
						Port = Int32.Parse(port),
						EnableSsl = ssl,
						DeliveryMethod = SmtpDeliveryMethod.Network
					};
					MySmtp.Send(MyMessage);
					return true;
				}
				catch (Exception)
				{
					return false;
				}
			}
			else
			{
				// A new runspace pool is opened and disposed for every message, so each SSL send
				// pays the PowerShell start-up cost.
				using (var runspacePool = RunspaceFactory.CreateRunspacePool())
				{
					runspacePool.Open();
					using (PowerShell powershell = PowerShell.Create())
					{
						powershell.RunspacePool = runspacePool;
						powershell.AddCommand("Send-MailMessage");
						powershell.AddParameter("SmtpServer", host);
						// Adds the UseSsl switch, which is what makes this branch differ from the
						// SmtpClient branch.
						powershell.AddParameter("UseSsl");
						// A blank port omits -Port, so the cmdlet falls back to its own default
						// port.
						if(!string.IsNullOrWhiteSpace(port.ToString()))
						{
							powershell.AddParameter("Port", port);
						}
						powershell.AddParameter("From", fromAddress);
						powershell.AddParameter("To", toAddress);
						if (!string.IsNullOrWhiteSpace(user))
						{
							// A credential is only attached when a user name is present.
							// ConvertToSecureString returns null for a blank password.
							powershell.AddParameter("Credential", new PSCredential(user, ConvertToSecureString(password)));
						}
						powershell.AddParameter("Subject", subject);
						powershell.AddParameter("BodyAsHtml", true);
						if (!string.IsNullOrWhiteSpace(content))
						{
							powershell.AddParameter("Body", content);
						}
						powershell.AddParameter("Priority", "Normal");

						powershell.Invoke();
						// All error messages are concatenated with no separator into a single
						// exception message.
						if (powershell.HadErrors && powershell.Streams.Error.Count > 0)
						{
							var errors = "";
							foreach (ErrorRecord error in powershell.Streams.Error)
							{
								errors += error.Exception.Message;
							}
							throw new Exception(errors);
						}
					}
					return true;
				}
			}
		}

		/// <summary>
		/// Copies the characters one by one into a new SecureString. It returns null for null,
		/// empty or whitespace-only input.
		/// </summary>
		public System.Security.SecureString ConvertToSecureString(string Source)
		{
			if (string.IsNullOrWhiteSpace(Source))
				return null;
			var results = new System.Security.SecureString();
			foreach (var c in Source.ToCharArray())
			{
				results.AppendChar(c);
			}
			return results;
		}

		/// <summary>
		/// Escapes the LDAP filter special characters as a backslash plus two hex digits, so a name
		/// cannot change the filter's structure. For example, "a*b(c)" becomes "a\2ab\28c\29". Null
		/// or empty input is returned unchanged.
		/// </summary>
		private static string EscapeLdapFilter(string value)
		{
			if (string.IsNullOrEmpty(value))
				return value;
			var escaped = new System.Text.StringBuilder();
			foreach (var c in value)
			{
				switch (c)
				{
				case '\\': escaped.Append(@"\5c"); break;
				case '*': escaped.Append(@"\2a"); break;
				case '(': escaped.Append(@"\28"); break;
				case ')': escaped.Append(@"\29"); break;
				case '\0': escaped.Append(@"\00"); break;
				default: escaped.Append(c); break;
				}
			}
			return escaped.ToString();
		}

		/// <summary>
		/// Looks up one sAMAccountName and adds at most one displayName-to-email entry to
		/// userCollection. Every exception is swallowed. If no account matches, FindOne returns
		/// null, the property access throws, and the user is simply absent from the list.
		/// </summary>
		private void GetUser(string userName, SortedList<string, string> userCollection, string adPath, string emailField)

		{
			try
			{
				DirectorySearcher search = new DirectorySearcher(new DirectoryEntry("LDAP://" + adPath), "(&(objectClass=user)(sAMAccountName=" + EscapeLdapFilter(userName) + "))");
				search.PropertiesToLoad.Add("distinguishedName");
				var result = search.FindOne();

				var dn = result.Properties["distinguishedName"][0].ToString();
				// Rebinds to the found object by its distinguished name to read the full set of
				// attributes.
				var user = new DirectoryEntry("LDAP://" + adPath + "/" + dn);

				if (user.Properties["objectClass"].Contains("user"))
				{
					string userNameData;
					if (user.Properties["sAMAccountName"].Count > 0)
					{
						userNameData = user.Properties["sAMAccountName"][0].ToString();
					}
					else
					{
						userNameData = string.Empty;
					}
					string firstNameData = user.Properties["givenName"].Count > 0 ? user.Properties["givenName"][0].ToString() : string.Empty;
					string lastNameData = user.Properties["sn"].Count > 0 ? user.Properties["sn"][0].ToString() : string.Empty;
					string nameData = user.Properties["name"].Count > 0 ? user.Properties["name"][0].ToString() : string.Empty;
					string emailData = string.Empty;
					switch (emailField.ToLower())
					{
					case "exchange":
						{
							for (int temp = 0; temp < user.Properties["proxyAddresses"].Count; temp++)
							{
								if (user.Properties["proxyAddresses"][temp].ToString().IndexOf("smtp:", 0, StringComparison.CurrentCulture) != -1)
								{
									emailData = user.Properties["proxyAddresses"][temp].ToString().Substring(5);
									break;
								}
								else
								{
									if (user.Properties["proxyAddresses"][temp].ToString().IndexOf("SMTP:", 0, StringComparison.CurrentCulture) != -1)
									{
										emailData = user.Properties["proxyAddresses"][temp].ToString().Substring(5);
										break;
									}
								}
							}
						}
						break;
					case "mail":
						{
							emailData = (user.Properties["mail"].Count > 0 ? user.Properties["mail"][0].ToString() : string.Empty);
						}
						break;
					case "email":
						{
							emailData = (user.Properties["email"].Count > 0 ? user.Properties["email"][0].ToString() : string.Empty);
						}
						break;
					default:
						{
							emailData = (user.Properties["mail"].Count > 0 ? user.Properties["mail"][0].ToString() : string.Empty);
						}
						break;
					}

					// The raw userAccountControl value is compared as text. An account whose value
					// is exactly "514" gets no entry.
					string userAccountControlData = user.Properties["userAccountControl"].Count > 0 ? user.Properties["userAccountControl"][0].ToString() : string.Empty;
					if (userAccountControlData != "514")
					{
						// Keys the entry as "givenName sn" when both are present, for example "Ann
						// Lee", and otherwise uses name. A user is skipped if the candidate key or
						// its name is already present, so later users with a colliding display
						// name are dropped.
						if (firstNameData != string.Empty && lastNameData != string.Empty)
						{
							if (!userCollection.ContainsKey(firstNameData + " " + lastNameData) && !userCollection.ContainsKey(nameData))
							{
								try
								{
									userCollection.Add(firstNameData + " " + lastNameData, emailData);
								}
								catch
								{
								}
							}
						}
						else
						{
							if (!userCollection.ContainsKey(nameData))
							{
								try
								{
									userCollection.Add(nameData, emailData);
								}
								catch
								{
								}
							}
						}
					}
				}
				// Only reached when no exception occurred earlier in the try block.
				user.Close();
				user.Dispose();
			}
			catch
			{
			}
		}

		#endregion

		#region Execute

		protected override void Execute(NativeActivityContext context)
		{
			// When Enabled is not Yes, the activity does nothing and its outputs stay unset.
			if (Enabled == YesNoEditor.YesNo.Yes.ToString())
			{
				try
				{
					TrackData("", "Getting variables", context);

					//mail settings
					string var_Host = (EmailHost.Get(context) == null || EmailHost.Get(context) == string.Empty) ? string.Empty : EmailHost.Get(context);
					// Each setting is read from the context, and null or empty values both become
					// string.Empty so the later Equals("") checks work.
					string var_FromAddress = (EmailFromAddress.Get(context) == null || EmailFromAddress.Get(context) == string.Empty) ? string.Empty : EmailFromAddress.Get(context);
					string var_Username = (EmailUsername.Get(context) == null || EmailUsername.Get(context) == string.Empty) ? string.Empty : EmailUsername.Get(context);
					string var_Password = "";

					// The decryption key comes from Globals. A binding that evaluates to null
					// falls back to the designer-entered Password.
					if (PasswordBinding.Get(context) == null)
					{
						var_Password = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
					}
					else
					{
						var_Password = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
					}
					string var_Port = (EmailPort.Get(context) == null || EmailPort.Get(context) == string.Empty) ? string.Empty : EmailPort.Get(context);
					string var_SSL = (EmailSSL.Get(context) == null || EmailSSL.Get(context) == string.Empty) ? string.Empty : EmailSSL.Get(context);
					string var_System = (EmailSystem.Get(context) == null || EmailSystem.Get(context) == string.Empty) ? string.Empty : EmailSystem.Get(context);
					string var_WSSPurl = (WSSPurl.Get(context) == null || WSSPurl.Get(context) == string.Empty) ? string.Empty : WSSPurl.Get(context);
					string var_ADhost = (ADhost.Get(context) == null || ADhost.Get(context) == string.Empty) ? string.Empty : ADhost.Get(context);
					var_ADhost = var_ADhost.Replace("LDAP://", "");
					var_System = var_System.ToLower().Trim();

					// Missing settings are only logged, and execution continues. A later send or
					// parse failure then reports the actual error.
					if (var_Host.Equals("") || var_FromAddress.Equals("") || var_Username.Equals("") || var_System.Equals(""))
					{
						TrackData("", "     [Error] Invalid email settings. Please check email configuration.", context);
					}

					string var_User = (users.Get(context) == null || users.Get(context) == string.Empty) ? string.Empty : users.Get(context);
					// Splitting "u1;-1;u2;" gives u1, -1, u2 and an empty string. "-1" is removed,
					// but the empty entry and any surrounding spaces are kept.
					var reg = new Regex(";");
					var userList = new SortedList<string, string>();
					var parsedCollection = new Collection<string>();
					var reader = new StringReader(var_User);
					foreach (string objField in reg.Split(reader.ReadToEnd()))
					{
						if ((String.Compare(objField, ";") != 0) && (String.Compare(objField, "-1") != 0))
						{
							try
							{
								parsedCollection.Add(objField);
							}
							catch
							{ }
						}
					}

					TrackData("", "OK - Variables initialized.", context);

					var var_usersWithMailsDict = usersWithMails.Get(context);
					// An empty or null dictionary selects the Active Directory lookup path.
					// Otherwise the dictionary's addresses are used directly.
					if (var_usersWithMailsDict == null || var_usersWithMailsDict.Count == 0)
					{
						TrackData("", "Trying to get users from AD..", context);

						//for each string in the list (user) try to get the data (mail, name) related to it
						try
						{
							foreach (string var_String in parsedCollection)
							{
								GetUser(var_String.ToString(), userList, var_ADhost, var_System);
							}
						}
						catch (Exception ADEx)
						{
							throw ADEx;
						}

						var var_userListWithEmails = "";
						// Builds a log line of "name@email | " pairs.
						foreach (KeyValuePair<string, string> KP in userList)
						{
							var_userListWithEmails += KP.Key + "@" + KP.Value + " | ";
						}
						TrackData("", "OK - users data retrieved from AD. " + var_userListWithEmails, context);

						TrackData("", "Trying to build output collections..", context);
						//Build collection parameter
						var usersCollection = new Collection<string>();
						var iCount = 0;
						//for each entry in the user list (user,mail) add the entry to collection parameter
						foreach (KeyValuePair<string, string> pair in userList)
						{
							// Skips entries whose key is empty, which happens when the directory
							// name attribute is blank. The list is already sorted by key, so the
							// output is ordered by display name.
							if (pair.Key.Length > 0)
							{
								try
								{
									usersCollection.Add(pair.Key + ";" + pair.Value);
									iCount++;
								}
								catch
								{
								}
							}
						}
						TrackData("", "OK - output collections built. Items count: " + usersCollection.Count, context);

						TrackData("", "Trying to send notifications..", context);
						var emailsSentCollection = new Collection<string>();

						var var_sendNotifications = sendNotifications;
						if (var_sendNotifications.Equals(YesNoEditor.YesNo.Yes.ToString()))
						{
							TrackData("", "Notifications to send: " + usersCollection.Count, context);

							for (var iCollectionCount = 0; iCollectionCount < usersCollection.Count; iCollectionCount++)
							{
								{
									// The template is re-read for every recipient, so each %user%
									// replacement starts from the unmodified text.
									var emailMessageText = emailMessageTemplate.Get(context).ToString();
									emailMessageText = emailMessageText.Replace("%link%", var_WSSPurl);
									string[] stringSeparators = new string[] { ";" };
									string[] result = usersCollection[iCollectionCount].Split(stringSeparators, 2, StringSplitOptions.None);
									KeyValuePair<string, string> pair = new KeyValuePair<string, string>(result[0], result[1]);
									// Entries with no address are only logged and add nothing to
									// emailsSentCollection.
									if (pair.Value.ToString() != string.Empty)
									{
										try
										{
											emailMessageText = emailMessageText.Replace("%user%", pair.Key.ToString());
											bool sendStatus = sendMail(var_Host, var_Port, bool.Parse(var_SSL), var_Username, var_Password, var_FromAddress, pair.Value, emailSubject.Get(context), emailMessageText);
											emailsSentCollection.Add(sendStatus + ": " + pair.Value);
											TrackData("", "   Email send status:" + sendStatus.ToString() + " to " + pair.Value.ToString(), context);
										}
										catch (Exception Exception)
										{
											throw Exception;
										}
									}
									else
									{
										TrackData("", "   Email send status:No Address (False) to " + pair.Value, context);
									}
								}
							}
						}

						TrackData("", "OK - notifications sent.", context);

						//send the output values
						OutputCollection.Set(context, usersCollection);
						// Emits one tracking record per output entry, indexed from zero.
						if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
						{
							for (var o = 0; o < usersCollection.Count; o++)
							{
								TrackData("Output Users and Emails[" + o.ToString() + "]", usersCollection[o].ToString(), context);
							}
						}
						
						OutputEmailsStatus.Set(context, emailsSentCollection);
						// iCount is incremented only on a successful add, so it matches
						// usersCollection.Count.
						CollectionCount.Set(context, iCount);
					}
					else
					{
						// The dictionary path never touches Active Directory and never sets
						// OutputCollection or CollectionCount. Every pair is passed to sendMail as
						// given.
						if (sendNotifications.Equals(YesNoEditor.YesNo.Yes.ToString()))
						{
							//From activity via dictionary
							var emailsSentCollection = new Collection<string>();
							
							TrackData("", "Users count: " + var_usersWithMailsDict.Count, context);

							foreach (var pair in var_usersWithMailsDict)
							{
								{
									var emailMessageText = emailMessageTemplate.Get(context).ToString();
									emailMessageText = emailMessageText.Replace("%link%", var_WSSPurl);

									emailMessageText = emailMessageText.Replace("%user%", pair.Key.ToString());
									// The text before the first backslash of the key replaces
									// %domain%. A key with no backslash replaces it with the whole
									// key.
									emailMessageText = emailMessageText.Replace("%domain%", pair.Key.Split('\\')[0]);
									TrackData("", "Trying to send mail to: (" + pair.Key + ")" + pair.Value, context);
									bool sendStatus = sendMail(var_Host, var_Port, bool.Parse(var_SSL), var_Username, var_Password, var_FromAddress, pair.Value, emailSubject.Get(context), emailMessageText);
									emailsSentCollection.Add(sendStatus + ": " + pair.Value);
									TrackData("", "   Email send status:" + sendStatus.ToString() + " to " + pair.Value.ToString(), context);
								}
							}

							OutputEmailsStatus.Set(context, emailsSentCollection);
						}
					}
				}
				catch (Exception e)
				{
					// Combines the message with the full inner-exception text, including its stack
					// trace, when one exists.
					var detailedError = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
					if (e.InnerException != null && e.InnerException.ToString().Length > 0)
					{
						detailedError += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
					}
					TrackData("", detailedError, context);

					// Without StopOnError set to Yes, the error is only logged, and outputs not
					// yet set stay unset.
					if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
					{
						throw new Exception(detailedError);
					}
				}
			}
		}

		#endregion
	}
}
