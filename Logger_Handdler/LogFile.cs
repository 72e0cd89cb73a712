/*
 * Appends timestamped event entries to a log file in the working directory and can mail the whole
 * log. Both WriteLog overloads call ReadXMLSettingFile on every call, so an encrypted settings
 * file switches logging on or off without a restart. Each entry opens the file, writes one record,
 * and in finally appends a newline and closes the writer. BSendErrorToEmail reads LogPath without
 * that settings check and reports its outcome as an ErrorCode.WriteLoggerFile value.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Mail;
using Utilities.Encryption;
using System.Xml;

namespace Logger_Handdler
{
    public class LogFile
    {
        /// <summary>
        /// The path is relative, so the log lands in the process's current working directory; both
        /// WriteLog overloads and BSendErrorToEmail share it.
        /// </summary>
        static string LogPath = "LogFile.log";

        /// <summary>
        /// Writes an error entry as timestamp, "[None]", the bracketed event type, form name and
        /// title, then the description on a second line; for example, sEventType "Error" gives "...
        /// [None] [Error] Form Name: ...".
        /// </summary>
        public static void WriteLog(string sEventType, string sFormName, string sTitleError, string sErrorDescription)
        {
            if (ReadXMLSettingFile() == true)
            {
                StreamWriter w = null;
                try
                {
                    if (!File.Exists(LogPath))
                    {
                        // Create returns an open stream, which is closed at once so AppendText can
                        // open the file again.
                        File.Create(LogPath).Close();
                        w = File.AppendText(LogPath);
                        w.Write(DateTime.Now.ToLongDateString() + "  " + DateTime.Now.ToLongTimeString() + "   [None]   [" + sEventType + "]    Form Name: " + sFormName + " Error Title:" + sTitleError + "\n Error Description: " + sErrorDescription);
                    }
                    else
                    {
                        w = File.AppendText(LogPath);
                        w.Write(DateTime.Now.ToLongDateString() + "  " + DateTime.Now.ToLongTimeString() + "   [None]   [" + sEventType + "]    Form Name: " + sFormName + " Error Title:" + sTitleError + "\n Error Description: " + sErrorDescription);
                    }
                }
                finally
                {
                    // Ending the entry in finally adds the newline even if Write threw after the
                    // writer opened; if AppendText itself failed, w stays null and nothing is
                    // written.
                    if (w != null)
                    {
                        w.WriteLine();
                        w.Close();
                        w.Dispose();
                        System.GC.Collect();
                    }
                }
            }
        }

        /// <summary>
        /// Writes a range-marker entry; here the event type comes before "[None]", the reverse of
        /// the other overload.
        /// </summary>
        public static void WriteLog(string sEventRangeStatus, string sEventType, string sFormName)
        {
            // Declared outside the settings check, so it stays null when logging is disabled.
            StreamWriter w = null;

            if (ReadXMLSettingFile() == true)
            {
                string sStatus;

                // "End" is padded with trailing spaces to match the width of "[Start]": both
                // "[End]  " and "[Start]" are 7 characters, which keeps the form name column
                // aligned.
                if (sEventRangeStatus == "End")
                    sStatus = "[End]  ";
                else
                    sStatus = "[" + sEventRangeStatus + "]";

                try
                {
                    if (!File.Exists(LogPath))
                    {
                        File.Create(LogPath).Close();
                        w = File.AppendText(LogPath);
                        w.Write(DateTime.Now.ToLongDateString() + "  " + DateTime.Now.ToLongTimeString() + " [" + sEventType + "]   [None]   " + sStatus + "   Form Name: " + sFormName);
                    }
                    else
                    {
                        w = File.AppendText(LogPath);
                        w.Write(DateTime.Now.ToLongDateString() + "  " + DateTime.Now.ToLongTimeString() + " [" + sEventType + "]   [None]   " + sStatus + "   Form Name: " + sFormName);
                    }
                }
                finally
                {
                    if (w != null)
                    {
                        w.WriteLine();
                        w.Close();
                        w.Dispose();
                        System.GC.Collect();
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when the decrypted settings have a License root whose
        /// EnableLoggingFile text is "true" in any case.
        /// </summary>
        static bool ReadXMLSettingFile()
        {
            try
            {
                // A missing settings file means logging is off; this path is also relative to the
                // working directory.
                string path = "MyRouterApp.xml.enc";
                string fileContent = string.Empty;
                bool value = false;
                XmlDocument xmlDoc = new XmlDocument();

                if (File.Exists(path))
                {
                    using (StreamReader reader = new StreamReader(path))
                    {
                        // The whole file is decrypted before parsing, and any exception from
                        // decryption or LoadXml reaches the catch below and passes to the WriteLog
                        // caller.
                        fileContent = AESEncryption.SetDecryptData(reader.ReadToEnd(), "PASSPHRASE_PLACEHOLDER", "SALT_PLACEHOLDER", "SHA1", 2, "IV_PLACEHOLDER16", 256);
                        xmlDoc.LoadXml(fileContent);

                        // An XML document has one root, so this loop runs at most once; if
                        // EnableLoggingFile is absent, the indexer returns null and the InnerText
                        // access throws.
                        XmlNodeList xnList = xmlDoc.SelectNodes("/License");
                        foreach (XmlNode xn in xnList)
                        {
                            // Only the case is folded, so surrounding whitespace in the text makes
                            // the match fail.
                            if (xn["EnableLoggingFile"].InnerText.ToLower() == "true")
                                value = true;
                            else
                                value = false;
                        }
                    }

                    return value;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Mails the whole log file, with the program's version and the user's name and address
        /// when given, and reports the result as a WriteLoggerFile value.
        /// </summary>
        public static int BSendErrorToEmail(string sVersion = "", string sUserFullName = "", string sUserEmailAddress = "")
        {
            try
            {
                // A missing log file throws here and is returned as Wrang by the catch.
                using (StreamReader reader = new StreamReader(LogPath))
                {
                    string sReader = reader.ReadToEnd();
                    reader.Close();

                    // An empty log returns Unknown (3) without contacting any SMTP server.
                    if (sReader == string.Empty)
                        return (int)ErrorCode.WriteLoggerFile.Unknown;

                    // The host comes from the SmtpHost app setting or falls back to the default;
                    // port 587 with EnableSsl uses STARTTLS.
                    SmtpClient smtpServer = new SmtpClient(System.Configuration.ConfigurationManager.AppSettings["SmtpHost"] ?? "smtp.gmail.com", 587);
                    smtpServer.EnableSsl = true;
                    smtpServer.Credentials = new NetworkCredential("errorreports@mail.example", "<SMTP_PASSWORD>");
                    // Sender and recipient are the same address. With sVersion "2.1" and the other
                    // arguments empty, the subject becomes "Error Bug --- 2.1" followed by two
                    // spaces. The body is the whole log.
                    using (smtpServer)
                        smtpServer.Send("errorreports@mail.example", "errorreports@mail.example", "Error Bug --- " + sVersion + " " + sUserFullName + " " + sUserEmailAddress, sReader);
                    // Info (1) signals that the mail was sent.
                    return (int)ErrorCode.WriteLoggerFile.Info;
                }
            }
            catch (Exception)
            {
                // Any failure, including a missing file, an authentication error or a send error,
                // maps to Wrang (2).
                return (int)ErrorCode.WriteLoggerFile.Wrang;
            }
            finally
            {
                System.GC.Collect();
            }
        }
    }
}
