/*
 * Keeps the application settings in an AES-encrypted XML file named MyRouterApp.xml.enc in the
 * working directory and loads them into static properties of SettingsClassEntity.
 * CreateXMLFileSettings writes the default XML and then reads it back through GetXMLFileSettings.
 * UpdateXMLFile sets some entity values first and then rewrites the file, but only if the file
 * already exists. All three pass identical encryption arguments, so a file written by one can be
 * decrypted by the others. MyRouterController starts a process by name, or force-ends every
 * process with a given name through an elevated cmd running taskkill. Failures are logged and
 * reported through return values rather than thrown.
 */
using System;
using System.Linq;
using System.Diagnostics;


namespace MyRouter
{
    public class SettingsClass
    {
        /// <summary>
        /// Default settings. The element names here must match those that GetXMLFileSettings reads,
        /// or that method throws on the missing node.
        /// </summary>
        static string _sMyRouterSettingsXML = @"<?xml version='1.0' encoding='utf-8' ?><License><EnableLoggingFile>true</EnableLoggingFile><AutoCheckUpdate>true</AutoCheckUpdate><EnableWindowsService>true</EnableWindowsService><Language>en</Language><UserFullName>Unknow User</UserFullName><UserEmailAddress>Unknow Email Address</UserEmailAddress></License>";
        
        /// <summary>
        /// Get Settings of MyRouter
        /// </summary>
        public static string MyRouterSettingsXML
        {
            get
            {
                return _sMyRouterSettingsXML;
            }
        }

        /// <summary>
        /// Create A New Router Configuaration file
        /// </summary>
        public static void CreateXMLFileSettings()
        {
            try
            {
                // Creates the file, or empties an existing one. The handle is closed at once so
                // the StreamWriter below can open the same path.
                System.IO.File.Create("MyRouterApp.xml.enc").Close();
                
                // These arguments must be identical to the ones used when decrypting in
                // GetXMLFileSettings, or the file cannot be read back.
                string _sMyData= MyRouterTools.AESEncryption.SetEncryptData(_sMyRouterSettingsXML, "PASSPHRASE_PLACEHOLDER", "SALT_PLACEHOLDER", "SHA1", 2, "IV_PLACEHOLDER16", 256);

                using (System.IO.StreamWriter sw = new System.IO.StreamWriter("MyRouterApp.xml.enc"))
                {
                    sw.Write(_sMyData);
                    sw.Flush();
                }
                _sMyData = string.Empty;
                // Read New File
                GetXMLFileSettings();
            }
            catch (System.Exception ex)
            {

                // Only logged. If the write failed, the read-back never ran and the entity keeps
                // its earlier values.
                Logger_Handdler.LogFile.WriteLog(Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString(), "SettingsClass:::CreateXMLFileSettings", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Get Data from Router File for Windows 
        /// </summary>
        public static void GetXMLFileSettings()
        {
            try
            {
                // If the file is missing, this throws, the catch logs it, and the
                // SettingsClassEntity values stay as they were.
                using (System.IO.StreamReader sr = new System.IO.StreamReader("MyRouterApp.xml.enc"))
                {
                    System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                    string _sMyData = MyRouterTools.AESEncryption.SetDecryptData(sr.ReadToEnd(), "PASSPHRASE_PLACEHOLDER", "SALT_PLACEHOLDER", "SHA1", 2, "IV_PLACEHOLDER16", 256);
                    xmlDoc.LoadXml(_sMyData);
                    _sMyData = string.Empty;
                    System.Xml.XmlNodeList xmlNodeList;
                    // Selects the root element; the settings file holds a single License node, so
                    // the loop runs once.
                    xmlNodeList = xmlDoc.SelectNodes("/License");
                    if (xmlNodeList != null)
                    {
                        foreach (System.Xml.XmlNode xmlNode in xmlNodeList)
                        {
                            if (xmlNode != null)
                            {

                                // An empty element falls back to a default. A missing element
                                // makes the indexer return null, so reading InnerText throws, and
                                // every field after it stays unchanged. Convert.ToBoolean accepts
                                // "true" or "false" in any case and throws on other text.
                                if (!string.IsNullOrEmpty(xmlNode["EnableLoggingFile"].InnerText))
                                {
                                    SettingsClassEntity.EnableLoggingFile = System.Convert.ToBoolean(xmlNode["EnableLoggingFile"].InnerText);
                                }
                                else
                                {
                                    SettingsClassEntity.EnableLoggingFile = true;
                                }

                                if (!string.IsNullOrEmpty(xmlNode["AutoCheckUpdate"].InnerText))
                                {
                                    SettingsClassEntity.AutoCheckUpdate = System.Convert.ToBoolean(xmlNode["AutoCheckUpdate"].InnerText);
                                }
                                else
                                {
                                    SettingsClassEntity.AutoCheckUpdate =true ;
                                }

                                if (!string.IsNullOrEmpty(xmlNode["Language"].InnerText))
                                {
                                    SettingsClassEntity.Language = xmlNode["Language"].InnerText;
                                }
                                else
                                {
                                    SettingsClassEntity.Language = "en";
                                }

                                if (!string.IsNullOrEmpty(xmlNode["EnableWindowsService"].InnerText))
                                {
                                    SettingsClassEntity.EnableWindowsService=System.Convert.ToBoolean(xmlNode["EnableWindowsService"].InnerText);
                                }
                                else
                                {
                                    SettingsClassEntity.EnableWindowsService=true;
                                }

                                if (!string.IsNullOrEmpty(xmlNode["UserFullName"].InnerText))
                                {
                                    SettingsClassEntity.UserFullName = xmlNode["UserFullName"].InnerText;
                                }
                                else
                                {
                                    // Empty names and empty email addresses both fall back to this
                                    // same text.
                                    SettingsClassEntity.UserFullName = "UnKnowUser";
                                }

                                if (!string.IsNullOrEmpty(xmlNode["UserEmailAddress"].InnerText))
                                {
                                    SettingsClassEntity.UserEmailAddress = xmlNode["UserEmailAddress"].InnerText;
                                }
                                else
                                {
                                    SettingsClassEntity.UserEmailAddress="UnKnowUser";
                                }
                                
                            }
                        }
                    }
                    xmlDoc = null;
                    xmlNodeList = null;
                }

            }
            catch (System.Exception ex)
            {
                Logger_Handdler.LogFile.WriteLog(Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString(), "SettingsClass:::GetXMLFileSettings", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Update Router Settings
        /// </summary>
        /// <param name="bEnableLoggingFile"></param>
        /// <param name="sAutoCheckUpdate"></param>
        /// <param name="sEnableWindowsStartup"></param>
        /// <param name="sLocalizationLanguage"></param>
        /// <param name="sUserFullName"></param>
        /// <param name="sUserEmailAddress"></param>
        /// <returns></returns>
        public static int UpdateXMLFile(bool bEnableLoggingFile, string sAutoCheckUpdate,string sEnableWindowsStartup,string sLocalizationLanguage,string sUserFullName,string sUserEmailAddress)
        {
            // Returns 1 when the method completes and 0 after logging an exception. Only the three
            // flags go into SettingsClassEntity here. Language, name and email take effect only
            // when the file is next read by GetXMLFileSettings.
            try
            {
                // If a flag string cannot be parsed, for example "yes", a FormatException jumps to
                // the catch. Flags assigned before that point keep their new values, and the file
                // is not written.
                SettingsClassEntity.AutoCheckUpdate=System.Convert.ToBoolean(sAutoCheckUpdate);
                SettingsClassEntity.EnableLoggingFile=bEnableLoggingFile;
                SettingsClassEntity.EnableWindowsService = System.Convert.ToBoolean(sEnableWindowsStartup);

                // A bool concatenates as "True" or "False", which Convert.ToBoolean reads back.
                // Only the three free-text values are escaped, so "A & B" is stored as "A &amp; B"
                // and cannot break the XML.
                string _DataSettings = string.Concat("<?xml version='1.0' encoding='utf-8' ?><License><EnableLoggingFile>"
                    , bEnableLoggingFile 
                    , "</EnableLoggingFile><AutoCheckUpdate>"
                    , sAutoCheckUpdate
                    , "</AutoCheckUpdate><EnableWindowsService>"
                    , sEnableWindowsStartup 
                    , "</EnableWindowsService><Language>"
                    , System.Security.SecurityElement.Escape(sLocalizationLanguage)
                    , "</Language><UserFullName>"
                    , System.Security.SecurityElement.Escape(sUserFullName)
                    , "</UserFullName><UserEmailAddress>"
                    ,System.Security.SecurityElement.Escape(sUserEmailAddress)
                    ,"</UserEmailAddress></License>");

                // When the file does not exist, nothing is written, yet the method still returns
                // 1.
                if (System.IO.File.Exists("MyRouterApp.xml.enc"))
                {
                    // Create Encrypt Data
                    using (System.IO.StreamWriter streamWriter = new System.IO.StreamWriter("MyRouterApp.xml.enc"))
                    {
                        // Uses the same encryption arguments as the other two methods, so
                        // GetXMLFileSettings can decrypt the result.
                        string _sMyData = MyRouterTools.AESEncryption.SetEncryptData(_DataSettings, "PASSPHRASE_PLACEHOLDER", "SALT_PLACEHOLDER", "SHA1", 2, "IV_PLACEHOLDER16", 256);
                        streamWriter.Write(_sMyData);
                        _sMyData = string.Empty;
                        streamWriter.Flush();
                    }
                }
                _DataSettings = string.Empty;
                return 1;
            }
            catch (System.Exception ex)
            {
                Logger_Handdler.LogFile.WriteLog(Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString(), "SettingsClass:::UpdateXMLFile", ex.Message, ex.StackTrace);
                return 0;
            }
        }
    
    }

    /// <summary>
    /// Process-wide settings that the rest of the program reads. Until GetXMLFileSettings succeeds,
    /// the flags default to true and the strings to empty.
    /// </summary>
    public class SettingsClassEntity
    {
        static bool _bEnableLoggingFile=true;
        public static bool EnableLoggingFile
        {
            get { return _bEnableLoggingFile; }
            set { _bEnableLoggingFile = value; }
        }
        
        static bool _bAutoCheckUpdate = true;
        public static bool AutoCheckUpdate
        {
            get { return _bAutoCheckUpdate; }
            set { _bAutoCheckUpdate = value; }
        }
        
        static bool _bEnableWindowsService = true;
        public static bool EnableWindowsService
        {
            get { return _bEnableWindowsService; }
            set { _bEnableWindowsService = value; }
        }

        static string _sLanguage = string.Empty;
        public static string Language
        {
            get { return _sLanguage; }
            set { _sLanguage = value; }
        }

        static string _sUserFullName = string.Empty;
        public static string UserFullName
        {
            get { return _sUserFullName; }
            set { _sUserFullName = value; }
        }

        static string _sUserEmailAddress = string.Empty;
        public static string UserEmailAddress
        {
            get { return _sUserEmailAddress; }
            set { _sUserEmailAddress = value; }
        }
    }
    
    /// <summary>
    /// Starts processes, or force-ends them by name, for the application.
    /// </summary>
    public class MyRouterController
    {
        /// <summary>
        /// Exit Application if the process automatically stop working
        /// </summary>
        /// <param name="sProcessName"></param>
        public static bool ExitApplicationProcess(string sProcessName)
        {
            // Returns true once cmd has been launched. It does not wait for taskkill to finish or
            // check its result.
            try
            {
                    System.Diagnostics.Process _myRouterProcess = new System.Diagnostics.Process();
                    // Each match appends its id, so two processes with ids 120 and 348 give "/c
                    // taskkill /f /pid 120 /pid 348". With no match, the command carries no /pid
                    // at all.
                    string _exitMyRouterAppCommand = "/c taskkill /f";
                   
                    foreach (Process _myRouteProcess in System.Diagnostics.Process.GetProcessesByName(sProcessName))
                    {
						_exitMyRouterAppCommand = string.Concat(_exitMyRouterAppCommand," /pid ",_myRouteProcess.Id);
						// Only the id is needed, so each Process handle is released right after it
						// is read.
						_myRouteProcess.Dispose();
                    }

                    ProcessStartInfo cmdsi = new ProcessStartInfo("cmd");
                    // Shell execution is what lets the "runas" verb request elevation. If the user
                    // declines the prompt, Process.Start throws and the method returns false.
                    cmdsi.UseShellExecute = true;
                    cmdsi.CreateNoWindow = false;
                    cmdsi.WindowStyle = ProcessWindowStyle.Hidden;
                    cmdsi.Verb = "runas";
                    cmdsi.Arguments = _exitMyRouterAppCommand;
                    // Process.Start can return null when no new process is started, so the dispose
                    // call is null-conditional.
                    _myRouterProcess = Process.Start(cmdsi);
                    _myRouterProcess?.Dispose();

                    _exitMyRouterAppCommand = string.Empty;

                    return true;
            }
            catch (System.Exception ex)
            {
                Logger_Handdler.LogFile.WriteLog("Error", "MyRouter:::SystemTools::::MyRouterController:::ExitApplicationProcess()", ex.Message, ex.StackTrace);
                // Runs a full garbage collection after logging, before reporting failure.
                System.GC.Collect();
                return false;
            } 
        }

        /// <summary>
        /// Passes sProcessName to Process.Start as the file to run. It returns true when no
        /// exception is thrown and releases the handle without waiting for the process.
        /// </summary>
        public static bool OpenApplicationProcess(string sProcessName)
        {
            try
            {
                Process.Start(sProcessName)?.Dispose();
                return true;
            }
            catch (System.Exception ex)
            {
                Logger_Handdler.LogFile.WriteLog("Error", "MyRouter:::SystemTools::::MyRouterController:::OpenApplicationProcess()", ex.Message, ex.StackTrace);
                System.GC.Collect();
                return false;
            }
        }
    }
}
