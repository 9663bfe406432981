/*
 * Decrypts one OpenPGP-encrypted file with a private key and passphrase, writes the clear text to
 * a new file and reports success in OutputStatus. Execute resolves the passphrase, always stored
 * encrypted and decrypted with TripleDES, and the private key, read from a given file or from a
 * stored default, then hands both streams to DecryptPgpData. DecryptPgpData finds the recipient
 * entry matching a key in the ring, decrypts it, unwraps any compression layer and returns the
 * literal data as a string, which Execute encodes as UTF-8 and writes out. Failures inside the
 * decryption block only set the status false; earlier failures are tracked and may stop the
 * workflow.
 */
#region Imports

using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using Cryptography = RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Org.BouncyCastle.Bcpg;
using Org.BouncyCastle.Bcpg.OpenPgp;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using RALVIDOR.Flowster.ActivityLibrary.FileOperations.Classes;
using RALVIDOR.Flowster.ActivityLibrary.FileOperations.Designers;
using System.Diagnostics.Eventing.Reader;

#endregion

namespace RALVIDOR.Flowster.ActivityLibrary.FileOperations.Activities
{
    /// <summary>
    /// The custom activity
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.icon_zip_16x16.png")]
    [DisplayName("PGP Decrypt File")]
    [CustomDescriptionAttribute("Decrypt files that were encrypted using PGP")]
    [ActivityTreePathAttribute("Flowster Solutions/File Operations")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(PGPDecryptFileDesigner))]
    public sealed class PGPDecryptFile : RALVIDORActivityBase
    {
        #region field

        #region parameters

        #region parameter1

        /// <summary>
        /// Required in practice: an empty value is rejected at the start of Execute.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("File Path")]
        [Description("Type the path of the file that you want to decrypt")]
        [Browsable(true)]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]        
        public InArgument<string> FilePath { get; set; }

        #endregion

        #region parameter12

        /// <summary>
        /// This is a plain string property rather than an argument. When it is non-null it wins
        /// over PasswordBinding and is itself decrypted before use, so it holds the encrypted form.
        /// </summary>
        [Description("Enter the password for the pgp file. (This parameter is used only when a 'Private Key File Path' is specified)")]
        [Category("Authentication")]
        [Browsable(true)]
        [DisplayName("Password")]              
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        #endregion

        #region parameter13

        /// <summary>
        /// Read only when Password is null; its value is decrypted the same way.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password. (This parameter is used only when the user wants to send an encrypted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Authentication")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        #endregion

        #region parameter14

        /// <summary>
        /// Empty means the stored default key is decrypted and read from memory; otherwise this
        /// file is opened and read as a key ring.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Private Key File Path")]
        [Description("Type the path of the file that contains the private key for the decryption (if left empty it will use the default file)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> privateKeyFilePath { get; set; }

        #endregion

        #region parameter3

        /// <summary>
        /// Falls back to the encrypted file's own directory when empty.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Destination Folder Path")]
        [Description("Type the path where the decrypted file will be created (if left empty it will create it to the parent folder of the file)")]
        [Browsable(true)]
        [Editor(typeof(FolderBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [ShowDropDown(true)]        
        public InArgument<string> DestinationFolderPath { get; set; }

        #endregion

        #region parameter4

        /// <summary>
        /// Given without extension; Execute appends the encrypted file's extension.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Decrypted File Name")]
        [Description("Type the name of the decrypted file")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DecryptedFileName { get; set; }

        #endregion

        #region parameter57

        /// <summary>
        /// The Output
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("A bool value indicating if the decryption was successfully done")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> OutputStatus { get; set; }

        #endregion

        #endregion
        #endregion field

        #region ctor


        #endregion

        #region methods

        /// <summary>
        /// Executes the Activity
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            #region only if activity enabled
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Stays true unless the inner decryption block catches an exception.
                    bool status = true;
                    string statusMessage = string.Empty;

                    if (string.IsNullOrEmpty(FilePath.Get(context)))
                    {
                        throw new Exception("Please specify an encrypted file");
                    }

                    string passphrase = "";
                    if (Password != null)
                    {
                        // All three passphrase sources are stored encrypted and decrypted with the
                        // same key from Globals; the first non-null of Password, PasswordBinding
                        // and the stored default is used.
                        passphrase = Cryptography.Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    else if (PasswordBinding.Get(context) != null)
                    {
                        passphrase = Cryptography.Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        passphrase = Cryptography.Decrypt.TripleDES(Cryptography.PGPencryption.getPassphrase(Globals.GetString(Globals.lsb)),Globals.GetString(Globals.lsb));
                    }           

                    // Computed before the inner try, so a path whose directory cannot be resolved
                    // fails into the outer catch rather than setting the status.
                    DirectoryInfo parentFilePath = new DirectoryInfo(Path.GetDirectoryName(FilePath.Get(context)));
                    
                    DirectoryInfo destinationPath = String.IsNullOrEmpty(DestinationFolderPath.Get(context)) ? parentFilePath : new DirectoryInfo(DestinationFolderPath.Get(context));

                    try
                    {
                        // The default key, stored encrypted, is decrypted to text and wrapped in a
                        // MemoryStream by GetStream; a given path is opened directly. The using
                        // disposes either one when the block ends.
                        using (Stream privateKeyStream = String.IsNullOrEmpty(privateKeyFilePath.Get(context)) ? GetStream(Cryptography.Decrypt.TripleDES(Cryptography.PGPencryption.getPrivateKey(Globals.GetString(Globals.lsb)), Globals.GetString(Globals.lsb))) : File.OpenRead(privateKeyFilePath.Get(context)))
                        {
                            FileInfo filePath = new FileInfo(FilePath.Get(context));
                            // Keeps the input's extension: for C:\in\data.pgp an empty name gives
                            // dataDecrypted.pgp and the name out gives out.pgp.
                            string decryptedFileName = string.IsNullOrEmpty(DecryptedFileName.Get(context)) ? Path.GetFileNameWithoutExtension(filePath.FullName) + "Decrypted" + Path.GetExtension(filePath.FullName) : DecryptedFileName.Get(context) + Path.GetExtension(filePath.FullName); 
                            string fullFilePath = Path.Combine(destinationPath.FullName, decryptedFileName);
                            // Decrypting the file

                            string data;
                            using (Stream inputStream = File.OpenRead(FilePath.Get(context)))
                            {
                                // The input file is closed before the output is created, so the
                                // whole clear text sits in memory as a string.
                                data = DecryptPgpData(inputStream, privateKeyStream, passphrase);
                            }

                            //Writing file
                            byte[] byteArray = GetBytes(data);
                            // File.Create overwrites any existing file of that name in the
                            // destination folder.
                            using (Stream outputStream = File.Create(fullFilePath))                           
                            {
                                // WriteStream disposes the stream itself; the second Dispose from
                                // this using has no further effect on a FileStream.
                                WriteStream(outputStream, ref byteArray);                                
                            }
                            
                        }
                    }
                    catch (Exception e)
                    {
                        // The exception is swallowed here: the failure reaches the workflow only
                        // through OutputStatus false and, if TrackOutputs is Yes, the tracked
                        // message.
                        status = false;
                        statusMessage = e.Message;
                    }

                    // If message is empty we set a default message
                    if (string.IsNullOrEmpty(statusMessage))
                    {
                        // Also used when a caught exception had an empty message, so this text can
                        // accompany a false status.
                        statusMessage = "Decryption operation finished";
                    }


                    // Set the activity output
                    OutputStatus.Set(context, status);

                    //Tracking additional outputs
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        TrackData("", statusMessage, context);

                }
                catch (Exception e)
                {
                    // This outer catch handles errors outside the inner block, such as the path
                    // check, passphrase decryption and destination resolution; it tracks the error
                    // whether or not TrackOutputs is set.
                    string error = "An error has occurred. The error is " + '"';
                    error = error + e.Message.ToString() + '"';

                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                        error = error + "\n" + "Additional error info: " + '"' + e.InnerException.ToString() + '"';

                    // Track the data..
                    TrackData("", error, context);

                    // Only Yes rethrows and faults the activity; otherwise OutputStatus may be
                    // left unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(error);
                }
            }


            #endregion
        }

        /// <summary>
        /// Writes the whole array in one call and then disposes the stream it was given, so the
        /// caller must not use that stream afterwards.
        /// </summary>
        public static void WriteStream(Stream inputStream, ref byte[] dataBytes)
        {
            using (Stream testStream = inputStream)
            {
                testStream.Write(dataBytes, 0, dataBytes.Length);
            }
        }

        /// <summary>
        /// Converts a string into a byte array
        /// </summary>
        /// <param name="str">string to be converted</param>
        /// <returns>byte array</returns>
        private static byte[] GetBytes(string str)
        {
            // The clear text was read as UTF-8 (GetString), so it is written back as UTF-8: the
            // decrypted file then holds the bytes that were encrypted.
            return Encoding.UTF8.GetBytes(str);
        }

        /// <summary>
        /// Returns null when the ring bundle has no secret key with this id, letting the caller try
        /// the next recipient; otherwise it unlocks the key with the passphrase.
        /// </summary>
        private static PgpPrivateKey FindSecretKey(PgpSecretKeyRingBundle pgpSec, long keyId, char[] pass)
        {
            PgpSecretKey pgpSecKey = pgpSec.GetSecretKey(keyId);
            if (pgpSecKey == null)
            {
                return null;
            }

            return pgpSecKey.ExtractPrivateKey(pass);
        }

        /// <summary>
        /// This function decrypts the given data using PGP
        /// </summary>
        /// <param name="inputStream">An stream obtaining the encrypted data</param>
        /// <param name="privateKeyStream">An stream obtaining private key data</param>
        /// <param name="passPhrase">Password to transform the private key</param>
        /// <returns>A string containing the data decrypted using PGP</returns>
        public static string DecryptPgpData(Stream inputStream, Stream privateKeyStream, string passPhrase)
        {
            string clearData;
            // GetDecoderStream accepts both ASCII-armored and binary input, for the message and
            // the key ring alike.
            PgpObjectFactory pgpFactory = new PgpObjectFactory(PgpUtilities.GetDecoderStream(inputStream));
            PgpSecretKeyRingBundle pgpSec = new PgpSecretKeyRingBundle(PgpUtilities.GetDecoderStream(privateKeyStream));
            PgpObject pgpObject = null;

            if (pgpFactory != null)
            {
                pgpObject = pgpFactory.NextPgpObject();
            }

            PgpEncryptedDataList enc = null;
            // The first object may be something other than the encrypted data list, such as a
            // marker packet. In that case the next object is taken and cast, and a wrong type
            // fails with an InvalidCastException.
            if (pgpObject is PgpEncryptedDataList)
            {
                enc = (PgpEncryptedDataList)pgpObject;
            }
            else
            {
                enc = (PgpEncryptedDataList)pgpFactory.NextPgpObject();
            }

            PgpPrivateKey privateKey = null;
            PgpPublicKeyEncryptedData publicKeyEncryptedData = null;
            // A message carries one entry per recipient key, and the loop keeps the first whose
            // key id is in the bundle. Each entry is cast to the public-key type, so a
            // passphrase-only entry makes the loop throw.
            foreach (PgpPublicKeyEncryptedData pgpPubKeyEncryptedData in enc.GetEncryptedDataObjects())
            {
                privateKey = FindSecretKey(pgpSec, pgpPubKeyEncryptedData.KeyId, passPhrase.ToCharArray());
                if (privateKey != null)
                {
                    publicKeyEncryptedData = pgpPubKeyEncryptedData;
                    break;
                }
            }

            // No recipient matched any key in the bundle, so the message was not encrypted for
            // this key.
            if (privateKey == null)
            {
                throw new ArgumentException("Secret key for message not found.");
            }

            PgpObjectFactory plainFact = null;
            // The session key unlocked by the private key decrypts the payload, whose content is
            // parsed as the next layer of packets.
            using (Stream clear = publicKeyEncryptedData.GetDataStream(privateKey))
            {
                plainFact = new PgpObjectFactory(clear);
            }

            PgpObject message = plainFact.NextPgpObject();

            // After decryption the payload is either compressed or literal data; compressed data
            // is unpacked and parsed once more.
            if (message is PgpCompressedData)
            {
                PgpCompressedData cData = (PgpCompressedData)message;
                PgpObjectFactory pgpFact = null;

                using (Stream compDataIn = cData.GetDataStream())
                {
                    pgpFact = new PgpObjectFactory(compDataIn);
                }

                message = pgpFact.NextPgpObject();

                // A one-pass signature list ahead of the content is skipped to reach the literal
                // data behind it.
                if (message is PgpOnePassSignatureList)
                {
                    message = pgpFact.NextPgpObject();
                }

                // Any other packet here fails the cast with an InvalidCastException.
                PgpLiteralData literalData = (PgpLiteralData)message;
                using (Stream unc = literalData.GetInputStream())
                {
                    // The literal bytes are read as text by GetString, and the result is what
                    // Execute writes out.
                    clearData = GetString(unc);
                }
            }
            else if (message is PgpLiteralData)
            {
                PgpLiteralData literalData = (PgpLiteralData)message;
                using (Stream unc = literalData.GetInputStream())
                {
                    clearData = GetString(unc);
                }
            }
            else if (message is PgpOnePassSignatureList)
            {
                // A signed message without compression is rejected, unlike the compressed case
                // above where the signature list is skipped.
                throw new PgpException("Encrypted message contains a signed message - not literal data.");
            }
            else
            {
                throw new PgpException("Message is not a simple encrypted file - type unknown.");
            }

            return clearData;
        }

        /// <summary>
        /// Converts a string to a stream
        /// </summary>
        /// <param name="stringData">string containing the data to be converted</param>
        /// <returns>Stream containing the data in the string</returns>
        public static Stream GetStream(string stringData)
        {
            // The StreamWriter is flushed but not disposed, because disposing it would close the
            // MemoryStream being returned; rewinding to 0 lets the key reader start at the first
            // byte.
            Stream stream = new MemoryStream();
            StreamWriter outputStream = new StreamWriter(stream);

            outputStream.Write(stringData);
            outputStream.Flush();
            stream.Position = 0;

            return stream;
        }

        /// <summary>
        /// Converts a stream to a string
        /// </summary>
        /// <param name="inputStream">Stream that contains the data to be converted</param>
        /// <returns>String containing the data from the stream</returns>
        public static string GetString(Stream inputStream)
        {
            string outString;

            // Disposing the reader also closes inputStream; ReadToEnd consumes everything left in
            // it.
            using (StreamReader sr = new StreamReader(inputStream))
            {
                outString = sr.ReadToEnd();
            }

            return outString;
        }

        #endregion
    }
}
