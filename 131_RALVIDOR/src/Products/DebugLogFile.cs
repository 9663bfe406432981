/*
 * Appends error entries to a per-application XML log under the common application data folder.
 * Both public methods funnel into LogErrorItem, which serializes one LogItem, merges it into the
 * file's Logs root and saves. An entry that matches an existing one by message and exception
 * message only refreshes that entry's Time. Any failure is written to the Windows event log
 * instead and reported as false.
 */
using RALVIDOR.Base;
using RALVIDOR.Exceptions;
using RALVIDOR.Helpers;
using System;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace RALVIDOR.Products
{
    public class DebugLogFile
    {

        static FileInfo CreateFileName(string Hash)
        {
            // A hash "abc" maps to Flowster Solutions\Flowster Studio\abc.log under
            // CommonApplicationData; the folder is not created here, so a missing one makes Save
            // throw into the catch block.
            string logPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                                                    "Flowster Solutions", "Flowster Studio", Hash + ".log");
            FileInfo file = new FileInfo(logPath);
            return file;
        }

        public static bool WriteError(Exception e, string message, LogTypeEnum errorType, string applicationHash, string platformGuid)
        {
            SerializableException exceptionItem = new SerializableException(e);
            return LogErrorItem(exceptionItem, message, errorType, applicationHash, platformGuid);
        }

        public static bool WriteErrorSer(SerializableException e, string message, LogTypeEnum errorType, string applicationHash, string platformGuid)
        {
            return LogErrorItem(e, message, errorType, applicationHash, platformGuid);
        }

        private static bool LogErrorItem(SerializableException e, string message, LogTypeEnum errorType, string applicationHash, string platformGuid)
        {
            FileInfo file = CreateFileName(applicationHash);

            try
            {
                // AppHash is the file name up to its first dot, so "abc.log" gives "abc";
                // platformGuid is appended directly after the local IP with no separator.
                LogItem item = new LogItem() { AppHash = file.Name.Split('.').FirstOrDefault(), LogType = errorType.ToString(), Time = DateTime.Now, User = Environment.UserName, Message = message + " on " + Network.GetLocalIp() + platformGuid, ExceptionItem = e };

                XmlDocument doc = new XmlDocument();

                if (File.Exists(file.FullName))
                {
                    doc.Load(file.FullName);
                }
                else
                {
                    // A new file is seeded with an empty Logs root, which the merged entry is then
                    // appended to.
                    doc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><Logs></Logs>");
                    doc.Save(file.FullName);
                }

                StringWriter stringWriter = new StringWriter();
                XmlSerializer serializer = new XmlSerializer(item.GetType());
                serializer.Serialize(stringWriter, item);

                XmlDocument newDoc = new XmlDocument();
                // Every '&' becomes '?', so escaped characters end up as literal text. For
                // example, a message "a<b" serializes as "a&lt;b" and is stored as "a?lt;b".
                newDoc.LoadXml(stringWriter.ToString().Replace('&', '?'));
                var root = doc.DocumentElement;

                XmlNodeList list = newDoc.GetElementsByTagName("LogItem");
                foreach (XmlNode node in list)
                {
                    XmlNode importNode = doc.ImportNode(node, true);

                    XmlNode selectedNode = null;
                    // Matching compares against the unescaped item.Message while stored text has
                    // '&' replaced, so a message like "a<b", stored as "a?lt;b", never matches and
                    // is appended again each time.
                    foreach (XmlNode exceptionNode in root.SelectNodes("LogItem/ExceptionItem"))
                    {
                        if (exceptionNode.ParentNode.SelectSingleNode("Message")?.InnerText == item.Message && exceptionNode.SelectSingleNode("Message")?.InnerText == item.ExceptionItem.Message)
                        {
                            selectedNode = exceptionNode;
                            break;
                        }
                    }
                    // On a match only Time is overwritten; the first entry's other fields stay as
                    // they were.
                    if (selectedNode != null)
                    {
                        //ceck if there haven't been two exceptions within seconds regarding the same problem
                        selectedNode.ParentNode.SelectSingleNode("Time").InnerText = node.SelectSingleNode("Time").InnerText;
                    }
                    else
                    {
                        root.AppendChild(importNode);
                    }
                }

                doc.Save(file.FullName);

                return true;
            }
            catch (Exception ex)
            {
                // The event log source is the file name without ".log", that is the application
                // hash, and the original message and exception are included so they still get
                // recorded.
                System.Diagnostics.EventLog.WriteEntry(file.Name.Replace(".log", String.Empty), "Exception in Flowster RALVIDOR.dll: " + ex.Message + " " + ex.StackTrace + " File log: " + file.FullName + " Original exception :" + message + " in: " + file.Name + " with: " + e.ToString(), System.Diagnostics.EventLogEntryType.Error);
                return false;
            }
        }

    }
}
