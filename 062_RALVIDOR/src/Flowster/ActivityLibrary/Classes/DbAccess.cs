/*
 * Wraps connections to four outside systems in session classes. Each class keeps its addresses and
 * credentials in fields as TripleDES ciphertext, using the key from
 * Globals.GetString(Globals.lsb), and decrypts them only inside the method that needs them. The
 * REST session gets a bearer token with a password grant in its constructor and attaches it to
 * every Invoke, while the PAM session sends a NetworkCredential with each request. The other two
 * classes make no network calls: they build a PowerShell connect script or a login URL and return
 * it encrypted with the same key, so callers must decrypt it. Each class has a Close that clears
 * its credential fields.
 */
using RALVIDOR.Helpers.Cryptography;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.IO;
using System.Net;
using System.Net.Http;
using RALVIDOR.Flowster.Common.ActivityLibrary;
using System.Windows.Markup;
using System.Windows;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Toolbox;
using System.Activities.Presentation.Model;

namespace RALVIDOR.Flowster.ActivityLibrary.Classes
{
	#region RALVIDORRestAPI Class
	public static class RALVIDORRestAPI
	{
		[Serializable]
		public class RALVIDORRestAPISession
		{
			/// <summary>
			/// BaseUrl, Username and Password hold TripleDES ciphertext; token holds the bearer
			/// token in plain text and is sent as is.
			/// </summary>
			private string BaseUrl, Username, Password, token;


			/// <summary>
			/// True while a token is present; Close sets token to null, so this turns false after
			/// Close.
			/// </summary>
			public bool IsConnected
			{
				get
				{
					return !string.IsNullOrWhiteSpace(this.token);
				}
			}



			public RALVIDORRestAPISession(string restApiAddress, string controller, string user, string password, string clientHash)
			{
				// Adds a slash only when the address lacks one, so an address ending in "api" or
				// "api/" with controller "jobs" both give "api/jobs".
				this.BaseUrl = Encrypt.TripleDES(restApiAddress +
						(restApiAddress.EndsWith("/") ? "" : "/") + controller, Globals.GetString(Globals.lsb));
				this.Username = Encrypt.TripleDES(user, Globals.GetString(Globals.lsb));
				this.Password = Encrypt.TripleDES(password, Globals.GetString(Globals.lsb));
				// The token request runs synchronously here, so constructing a session blocks on
				// the network and throws if no token can be obtained; it uses the plain user and
				// password, not the encrypted fields.
				this.token = this.GetAccessToken(user, password, restApiAddress, clientHash);
			}

			/// <summary>
			/// One-way: hashes the UTF-8 bytes of the phrase with SHA-256 and returns the 32-byte
			/// digest as 64 uppercase hex characters.
			/// </summary>
			private string encrypt(string phrase)
			{
				UTF8Encoding encoder = new UTF8Encoding();
				System.Security.Cryptography.SHA256Managed sha256hasher = new System.Security.Cryptography.SHA256Managed();
				byte[] hashedDataBytes = sha256hasher.ComputeHash(encoder.GetBytes(phrase));

				return byteArrayToString(hashedDataBytes);
			}

			private string byteArrayToString(byte[] inputArray)
			{
				StringBuilder output = new StringBuilder("");
				for (int i = 0; i < inputArray.Length; i++)
				{
					// X2 gives two uppercase, zero-padded hex digits per byte, so byte 10 becomes
					// "0A" and the output length is always twice the input length.
					output.Append(inputArray[i].ToString("X2"));
				}

				return output.ToString();
			}

			private string GetAccessToken(string user, string password, string restAPIAddress, string clientHash)
			{
				var request = (HttpWebRequest)WebRequest.Create(new System.Uri(restAPIAddress +
						(restAPIAddress.EndsWith("/") ? "" : "/") + "token"));


				// The server receives the lowercase hex SHA-256 of the password, never the
				// password itself.
				string encodedPassword = encrypt(password).ToLower();


				// Builds a form body for a password grant; clientHash travels as the scope
				// parameter.
				var requestData = String.Format("grant_type=password&username={0}&password={1}&scope={2}", user, encodedPassword, clientHash);
				var requestByteArray = System.Text.Encoding.ASCII.GetBytes(requestData);

				request.Method = "POST";
				request.ContentType = "application/x-www-form-urlencoded";



				try
				{
					using (var requestStream = request.GetRequestStream())
					{
						requestStream.Write(requestByteArray, 0, requestByteArray.Length);
					}


					using (var response = (HttpWebResponse)request.GetResponse())
					{
						string text = new StreamReader(response.GetResponseStream()).ReadToEnd();

						var jsonDeserBearer = new System.Web.Script.Serialization.JavaScriptSerializer();

						// Only access_token is taken from the JSON reply; the other TokenResponse
						// fields are ignored.
						return jsonDeserBearer.Deserialize<RALVIDOR.Flowster.Common.ActivityLibrary.Classes.TokenResponse>(text).access_token;
					}
				}
				catch (Exception err)
				{
					// Any failure, whether network, error status or JSON parsing, is rethrown as a
					// plain Exception that keeps only the original message text.
					throw new Exception(@"An error occured trying to get the access token: " + err.Message);
				}
			}

			/// <summary>
			/// Sends one request with the session token and returns the status code and body text;
			/// any non-success status throws instead of returning.
			/// </summary>
			public async Task<KeyValuePair<System.Net.HttpStatusCode, string>> Invoke(string resource, InvokeMethod method, string data = null)
			{
				//Decrypt the BaseUrl & builds the complete URL
				var urlBase = Decrypt.TripleDES(this.BaseUrl, Globals.GetString(Globals.lsb));
				// With a base URL of "api/jobs" and resource "5", the request goes to
				// "api/jobs/5".
				var url = string.Format("{0}/{1}", urlBase, resource);

				var resultJSON = "";
				// A new HttpClient is created and disposed for each call, so calls share nothing
				// except the token.
				using (var httpClient = new HttpClient())
				{
					//First add the acces token to the request header
					httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", this.token);

					HttpContent httpData = null;

					// The body is built only when data is given, and only the POST branch sends
					// it; GET and DELETE ignore data.
					if (data != null)
					{
						httpData = new StringContent(data);
						httpData.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");
					}

					switch (method)
					{
						case (InvokeMethod.GET):
							using (var response = await httpClient.GetAsync(url))
							{
								// A non-success status becomes an Exception whose message is the
								// response body, or an empty message if the body cannot be read,
								// so a returned status is always a success code.
								if (!response.IsSuccessStatusCode)
								{
									var errorResponse = "";
									try
									{
										errorResponse = await response.Content.ReadAsStringAsync();
									}
									catch { }
									throw new Exception(errorResponse);
								}
								resultJSON = await response.Content.ReadAsStringAsync();
								return new KeyValuePair<System.Net.HttpStatusCode, string>(response.StatusCode, resultJSON);
							}

						case (InvokeMethod.POST):
							using (var response = await httpClient.PostAsync(url, httpData))
							{
								if (!response.IsSuccessStatusCode)
								{
									var errorResponse = "";
									try
									{
										errorResponse = await response.Content.ReadAsStringAsync();
									}
									catch { }
									throw new Exception(errorResponse);
								}
								resultJSON = await response.Content.ReadAsStringAsync();
								return new KeyValuePair<System.Net.HttpStatusCode, string>(response.StatusCode, resultJSON);
							}

						case (InvokeMethod.DELETE):
							using (var response = await httpClient.DeleteAsync(url))
							{
								if (!response.IsSuccessStatusCode)
								{
									var errorResponse = "";
									try
									{
										errorResponse = await response.Content.ReadAsStringAsync();
									}
									catch { }
									throw new Exception(errorResponse);
								}
								resultJSON = await response.Content.ReadAsStringAsync();
								return new KeyValuePair<System.Net.HttpStatusCode, string>(response.StatusCode, resultJSON);
							}

						// Reached only for values outside the three enum members; behaves exactly
						// like GET.
						default:
							using (var response = await httpClient.GetAsync(url))
							{
								if (!response.IsSuccessStatusCode)
								{
									var errorResponse = "";
									try
									{
										errorResponse = await response.Content.ReadAsStringAsync();
									}
									catch { }
									throw new Exception(errorResponse);
								}
								resultJSON = await response.Content.ReadAsStringAsync();
								return new KeyValuePair<System.Net.HttpStatusCode, string>(response.StatusCode, resultJSON);
							}
					}
				}
			}

			//THE METHOD BELOW CLOSE THE SESSION
			public void Close()
			{
				this.token = null;
				this.BaseUrl = null;
				this.Username = null;
				this.Password = null;
			
			}
			
			/// <summary>
			/// Selects which HTTP verb Invoke uses.
			/// </summary>
			public enum InvokeMethod { GET, POST, DELETE }
		}
	}
	#endregion


	#region PAM Class
	public static class PAM
	{
		public class PAMsession
		{
			private string BaseUrl, Username, Password;


			/// <summary>
			/// Installed as the certificate callback; it accepts a server certificate only when the
			/// platform reports no policy errors, so invalid certificates are still rejected.
			/// </summary>
			private bool AcceptAllCertifications(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate,
				System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
			{
				return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
			}

			public PAMsession(string ip, string user, string password, bool useSSL)
			{
				this.BaseUrl = Encrypt.TripleDES(string.Format("{0}://{1}/api/", (useSSL) ? "https" : "http", ip), Globals.GetString(Globals.lsb));
				this.Username = Encrypt.TripleDES(user, Globals.GetString(Globals.lsb));
				this.Password = Encrypt.TripleDES(password, Globals.GetString(Globals.lsb));




			}

			/// <summary>
			/// Decrypts the user, password and base URL on each call, sends a synchronous request,
			/// and returns the status code and body text.
			/// </summary>
			public KeyValuePair<System.Net.HttpStatusCode, string> Invoke(string resource, string method = "GET", string data = null)
			{
				var user = Decrypt.TripleDES(this.Username, Globals.GetString(Globals.lsb));
				var pass = Decrypt.TripleDES(this.Password, Globals.GetString(Globals.lsb));
				var url = Decrypt.TripleDES(this.BaseUrl, Globals.GetString(Globals.lsb));

				var request = WebRequest.Create(string.Format(@"{0}/{1}", url, resource));
				request.ContentType = "application/json";

				// Any verb string is passed through unchanged; the default is GET.
				request.Method = method;



				// The body is written before the response is requested; WebRequest rejects a body
				// on GET, so data needs a verb such as POST or PUT.
				if (data != null)
				{
					using (var swm = new StreamWriter(request.GetRequestStream()))
					{
						swm.Write(data);
					}
				}
				var response_data = "";




				request.Credentials = new NetworkCredential(user, pass);



				// Replaces the ServicePointManager callback for the whole process, so every later
				// HttpWebRequest connection uses this check, not just this session's.
				System.Net.ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(this.AcceptAllCertifications);

				// For error status codes GetResponse throws a WebException, so only success
				// responses reach the return.
				using (var response = (HttpWebResponse)request.GetResponse())
				using (Stream st = response.GetResponseStream())
				using (var sr = new StreamReader(st))
				{

					response_data = sr.ReadToEnd();


					return new KeyValuePair<System.Net.HttpStatusCode, string>(response.StatusCode, response_data);



				}
			}

			public void Close()
			{
				this.BaseUrl = null;
				this.Username = null;
				this.Password = null;
			}
		}
	}
	#endregion



	#region DataCore Class
	public static class DCenter
	{
		public class DataCoreConnection
		{
			private string session, server, username, password;

			/// <summary>
			/// Seconds passed to Start-Sleep, both inside the connect retry loop and before
			/// disconnecting.
			/// </summary>
			private int sleepTime;

			public DataCoreConnection(string dcServer, string dcUser, string dcPassword, int dcSleepTime)
			{
				this.server = Encrypt.TripleDES(dcServer, Globals.GetString(Globals.lsb));
				this.username = Encrypt.TripleDES(dcUser, Globals.GetString(Globals.lsb));
				this.password = Encrypt.TripleDES(dcPassword, Globals.GetString(Globals.lsb));
				this.sleepTime = dcSleepTime;

			}

			/// <summary>
			/// Doubles single quotes so that a value stays inside a single-quoted PowerShell
			/// literal, e.g. a'b becomes a''b; null comes back as null.
			/// </summary>
			private static string EscapePowerShellLiteral(string value)
			{
				return value == null ? value : value.Replace("'", "''");
			}

			/// <summary>
			/// Builds, but does not run, a PowerShell script that imports the cmdlet module and
			/// connects, then returns the script encrypted.
			/// </summary>
			public string getDataCoreConnection()
			{
				var dcServer = Decrypt.TripleDES(this.server, Globals.GetString(Globals.lsb));
				var dcUser = Decrypt.TripleDES(this.username, Globals.GetString(Globals.lsb));
				var dcPassword = Decrypt.TripleDES(this.password, Globals.GetString(Globals.lsb));

				var credArgs = "";
				var serverArgs = "";

				// Finds the install path through two registry lookups and imports the cmdlet DLL
				// from it; -ErrorAction Stop makes a failed import abort the script.
				session = @" $bpKey = 'BaseProductKey'; $regKey = Get-Item ""HKLM:\Software\DataCore\Executive""; $strProductKey = $regKey.getValue($bpKey); $regKey = Get-Item ""HKLM:\$strProductKey""; $installPath = $regKey.getValue('InstallPath'); Import-Module ""$installPath\DataCore.Executive.Cmdlets.dll"" -DisableNameChecking -ErrorAction Stop; ";

				// Adds the credential and -Server arguments only when the stored user field, the
				// decrypted password and the decrypted server are all non-empty; otherwise the
				// script connects without them.
				if (!(String.IsNullOrEmpty(this.username) || String.IsNullOrEmpty(dcPassword) || String.IsNullOrEmpty(dcServer)))
				{
					session = session + String.Format(@" $Username = '{0}'; $Password = ConvertTo-SecureString '{1}' -AsPlainText -Force; $Livecred = New-Object System.Management.Automation.PSCredential $Username, $Password; ", EscapePowerShellLiteral(dcUser), EscapePowerShellLiteral(dcPassword));
					credArgs = " -Credential $Livecred ";
					serverArgs = String.Format(@" -Server '{0}'  ", EscapePowerShellLiteral(dcServer));
				}




				// Tries to connect at most 5 times, stopping as soon as $Connection is set, and
				// names each connection "DC(" plus the current date and time plus ")".
				session = session + @"$Connection = $null; $dt = Get-Date; $count = 0; while(($Connection -eq $null) -and ($count -lt 5)) { $count += 1; $Connection = Connect-DcsServer -Connection (""DC("" + $dt.ToString() + "")"") " + credArgs + serverArgs + @"; ";

				// Each attempt reads back the default connection and then waits sleepTime seconds,
				// so a failed run takes about 5 × sleepTime seconds.
				session = session + String.Format(@" $Connection = Get-DcsDefaultConnection; Start-Sleep {0}; ", this.sleepTime) + @"}";

				return Encrypt.TripleDES(session, Globals.GetString(Globals.lsb));
			}

			/// <summary>
			/// Returned in plain text, unlike the connect script; it uses $Connection, so it must
			/// run in the same PowerShell session, after the connect script.
			/// </summary>
			public string getDisconnectString()
			{
				return String.Format(@" Start-Sleep {0}; Disconnect-DcsServer -Connection $Connection; ", this.sleepTime);
			}
			public void Close()
			{
				this.session = "";
				this.username = "";
				this.password = "";
				this.sleepTime = 0;
			}
		}
	}
	#endregion


	#region Kas Class
	public static class KasUser
	{
		public class KasConnection
		{
			private string session, username, password, authType;

			public KasConnection(string kasUser, string kasAuthType, string kasPassword)
			{

				this.username = Encrypt.TripleDES(kasUser, Globals.GetString(Globals.lsb));
				this.password = Encrypt.TripleDES(kasPassword, Globals.GetString(Globals.lsb));
				this.authType = Encrypt.TripleDES(kasAuthType, Globals.GetString(Globals.lsb));

			}

			/// <summary>
			/// Builds a login URL from the decrypted user and auth type and a SHA-1 hash of the
			/// password, keeps it in session and returns it encrypted.
			/// </summary>
			public string getKasConnection()
			{
				var KasUser = Decrypt.TripleDES(this.username, Globals.GetString(Globals.lsb));
				using (var sha1 = new System.Security.Cryptography.SHA1CryptoServiceProvider())
				{
					var KasPassBytes = System.Text.Encoding.ASCII.GetBytes(Decrypt.TripleDES(this.password, Globals.GetString(Globals.lsb)));

					// BitConverter gives dash-separated uppercase hex; removing the dashes and
					// lowering the case turns the 20-byte SHA-1 digest into 40 lowercase hex
					// characters.
					var KasPassEncrypt = BitConverter.ToString(sha1.ComputeHash(KasPassBytes)).Replace("-", "").ToLower();
					var KasAuthType = Decrypt.TripleDES(this.authType, Globals.GetString(Globals.lsb));

					var KasConn = new Dictionary<string, object>();
					KasConn.Add("KasUser", KasUser);
					KasConn.Add("KasAuthType", KasAuthType);
					KasConn.Add("KasPassword", KasPassEncrypt);

					// The URL holds the login, the auth type and the password hash as query
					// parameters, and session keeps this URL in plain text until Close.
					this.session = string.Format(@"https://kasapi.kasserver.com/kas.php?kas_login={0}&kas_auth_type={1}&kas_auth_data={2}", KasConn["KasUser"], KasConn["KasAuthType"], KasConn["KasPassword"]);
					KasUser = "";
					KasAuthType = "";
					KasPassEncrypt = "";


					return Encrypt.TripleDES(this.session, Globals.GetString(Globals.lsb));

				}
			}
			public void Close()
			{
				this.session = "";
				this.username = "";
				this.password = "";
				this.authType = "";
			}
		}
	}
	#endregion
}
