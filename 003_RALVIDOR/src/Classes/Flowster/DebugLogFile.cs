/*
 * DebugLogFile appends error entries to a per-application XML log file under the machine-wide
 * application data folder. Both public entry points end in LogErrorItem. It serializes a LogItem,
 * merges it into the file's root element, and saves. When an entry with the same message and
 * exception message already exists, only that entry's Time is updated, so repeated errors don't
 * grow the file. Any failure while writing is reported to the Windows event log, and the caller
 * gets false.
 */
using System;
using System.Linq;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Security.AccessControl;
using System.Diagnostics;
using System.Configuration;
using RALVIDOR.Bl.FlowsterIntegration.BL;
using RALVIDOR.Classes.Logging;
using RALVIDOR.Classes.Products.Flowster;

namespace RALVIDOR.Classes.Flowster
{
    public class DebugLogFile
    {

        /// <summary>
        /// The file name is the hash plus ".log", inside a fixed two-level subfolder. For example,
        /// hash "abc" gives "abc.log".
        /// </summary>
        private static FileInfo CreateFileName(string Hash)
        {
            return new FileInfo(Path.Combine(
                        Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                        , "Flowster Solutions", "Flowster Studio",  Hash + ".log")); 
        }

        /// <summary>
        /// Write analysis error to xml file
        /// </summary>
        public static bool WriteError(Exception e, string message, LogTypeID errorType, string ApplicationHash)
        {
            // The exception is wrapped in a SerializableException so the XmlSerializer can write
            // it inside the LogItem.
            return LogErrorItem(new SerializableException(e),message,errorType,ApplicationHash );
        }
        /// <summary>
        /// Write analysis error to xml file
        /// </summary>
        public static bool WriteErrorSer(SerializableException e, string message, LogTypeID errorType, string ApplicationHash)
        {
            return LogErrorItem(e , message, errorType,ApplicationHash);
        }

        /// <summary>
        /// This builds an XPath string literal that can hold any quote mix. For example, "it's"
        /// becomes "\"it's\"". For a'b"c, where neither quote kind can wrap the value, the result
        /// is concat('a',"'",'b"c').
        /// </summary>
        private static string ToXPathLiteral(string value)
        {
            if (value == null)
                return "''";
            if (!value.Contains("'"))
                return "'" + value + "'";
            if (!value.Contains("\""))
                return "\"" + value + "\"";
            return "concat('" + value.Replace("'", "',\"'\",'") + "')";
        }

        private static bool LogErrorItem(SerializableException e, string message, LogTypeID errorType, string ApplicationHash)
        {
            string text = string.Empty;
            FileInfo fi = CreateFileName(ApplicationHash);

            try
            {
                #region Create log item

                // When the PlatformGuid app setting exists, " with guid <value>" is appended to
                // the message; otherwise nothing is added.
                if (ConfigurationManager.AppSettings["PlatformGuid"] != null)
                    text = " with guid " + ConfigurationManager.AppSettings["PlatformGuid"].ToString();
                // AppHash is the file name up to the first dot. For example, hash "my.app" gives
                // file "my.app.log", and AppHash becomes "my".
                LogItem log = new LogItem()
                {
                    AppHash = fi.Name.Split('.').FirstOrDefault(),
                    LogType = errorType.ToString(),
                    Time = DateTime.Now,
                    User = Environment.UserName,
                    Message = $"{message} on {Network.getLocalIp()}{text}", 
                    ExceptionItem = e
                };


                XmlDocument xmlDocument = new XmlDocument();
                // and original eror if don`t exsisting it
                if (File.Exists(fi.FullName))
                {
                    // An existing log is loaded whole, so every call rewrites the full file at the
                    // end.
                    xmlDocument.Load(fi.FullName);
                }
                else
                {
                    // A new file gets an empty Logs root and is saved at once, so the merge below
                    // always has a root element to append to.
                    xmlDocument.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><Logs></Logs>");

                    xmlDocument.Save(fi.FullName);
                }


                StringWriter sw = new StringWriter();
                XmlSerializer xs = new XmlSerializer(log.GetType());
                xs.Serialize(sw, log);

                XmlDocument externalXmlDocument = new XmlDocument();
                // Every '&' in the serialized text becomes '?' before the text is parsed again.
                externalXmlDocument.LoadXml(sw.ToString().Replace('&', '?'));

                XmlNode externalRootNode = xmlDocument.DocumentElement;

                foreach (XmlNode node in externalXmlDocument.GetElementsByTagName("LogItem"))
                {
                    XmlNode importedNode = xmlDocument.ImportNode(node, true);

                    // The duplicate key is the message together with the exception's message, both
                    // turned into XPath literals so quotes inside them can't break the query.
                    string xpath = string.Format("LogItem[Message={0}]/ExceptionItem[Message={1}]", ToXPathLiteral(log.Message), ToXPathLiteral(log.ExceptionItem.Message));

                    XmlNode existingMessage = externalRootNode.SelectSingleNode(xpath);

                    // For a duplicate, only the Time text of the existing LogItem is replaced with
                    // the new entry's Time; every other field keeps its first-seen value.
                    if (existingMessage != null)
                        existingMessage.ParentNode.SelectSingleNode("Time").InnerText = node.SelectSingleNode("Time").InnerText;
                    else
                        externalRootNode.AppendChild(importedNode);

                }
                #endregion Create log item

                    

                xmlDocument.Save(fi.FullName);

                return true;
            }
            catch (Exception ex)
            {
                // The event log source is the file name without ".log", which is the hash. The
                // entry carries the write failure, the log path and the original message and
                // exception.
                EventLog.WriteEntry(fi.Name.Replace(".log", string.Empty), "Exception in Flowster RALVIDOR.dll: "
                    + ex.Message + " " + ex.StackTrace
                    + " File log: " + fi.FullName
                    + " Original exception :" + message
                    + " in: " + fi.Name
                    + " with: " + e.ToString(), EventLogEntryType.Error);

                return false;
            }

        }
    }

}
