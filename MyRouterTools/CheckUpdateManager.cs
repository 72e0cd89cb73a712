/*
 * Downloads an update-description XML document from a URL held in a private field and copies the
 * first VersionNumber, WebsiteLink, Description and UpdatePriority elements into a new
 * CheckUpdate. The parsed XmlDocument stays in an instance field after each call. On any failure
 * the error is logged and the CheckUpdate is returned as it stands. Because CheckUpdate keeps its
 * properties in static fields, that object shows whatever an earlier call stored, or partly new
 * values.
 */
#region Using directive

using System;
using System.Xml;
using System.IO;
using Logger_Handdler;

#endregion

namespace MyRouterTools
{
    /// <summary>
    /// Check Update Manager
    /// </summary>
    public class CheckUpdateManager
    {
        # region " Globale Variables "

        /// <summary>
        /// URL of the Feeds Xml File 
        /// </summary>
        private string _XMLFeedsURL = "http://updates.example/UpdateVersion.xml";

        /// <summary>
        /// Link Relase Note
        /// </summary>
        private string _XMLLinkRelaseNote = string.Empty;

        /// <summary>
        /// Return Link if Build Feeds 
        /// </summary>
        private string _sReturnBuildLink = string.Empty;

        /// <summary>
        /// Return Build Number 
        /// </summary>
        private string _sReturnBuildNumber = string.Empty;

        private XmlDocument xmlDoc;

        #region " Constructors "
        
        /// <summary>
        /// Constructor
        /// </summary>
        public CheckUpdateManager()
        {
        }

        #endregion

        #endregion

        #region " Get Xml Feeds "

        #region " Feeds From RSS "

        #region " GetXmlFileUpdate "
        /// <summary>
        /// Get Versioning Xml File and Analysing
        /// </summary>
        /// <returns>CheckUpdate</returns>
        public CheckUpdate GetXmlFileUpdate()
        {
            CheckUpdate cXmlFileUpdate = new CheckUpdate();

            try
            {
                xmlDoc = new XmlDocument();
                // A null XmlResolver stops Load from fetching external entities or DTDs that the
                // feed refers to.
                xmlDoc.XmlResolver = null;

                xmlDoc.Load(this._XMLFeedsURL);

                // GetElementsByTagName matches by name at any depth in the document. Below, an
                // absent element gives a null [0], and reading its InnerText throws, which ends
                // the copying part way.
                XmlNodeList sVersionNumberValue = xmlDoc.GetElementsByTagName("VersionNumber");
                XmlNodeList sWebsiteLinkValue   = xmlDoc.GetElementsByTagName("WebsiteLink");
                XmlNodeList sDescriptionValue   = xmlDoc.GetElementsByTagName("Description");
                XmlNodeList sUpdatePriorityValue= xmlDoc.GetElementsByTagName("UpdatePriority");

                if (xmlDoc != null)
                {
                    cXmlFileUpdate.VersionNumber = sVersionNumberValue[0].InnerText;
                    cXmlFileUpdate.WebsiteLink = sWebsiteLinkValue[0].InnerText;
                    cXmlFileUpdate.Description = sDescriptionValue[0].InnerText;
                    cXmlFileUpdate.UpdatePriority = sUpdatePriorityValue[0].InnerText;
                }

                return cXmlFileUpdate;
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "MyRouterTools:::CheckUpdateManager+++++GetXmlFileUpdate+++++",
                    ex.Message, ex.StackTrace);

                return cXmlFileUpdate;
            }
            finally
            {
                // Runs whether Load succeeded or threw, forcing a garbage collection after each
                // fetch.
                GC.Collect();
            }

        }
        #endregion

        #endregion

        #endregion
    }
}
