namespace MyRouterTools
{
    /// <summary>
    /// Every property reads and writes a static field, so all CheckUpdate instances share one set
    /// of values; setting VersionNumber on one instance changes it for every other instance too.
    /// </summary>
    public class CheckUpdate
    {
        # region " Variables "
        
        /// <summary>
        /// Version Number
        /// </summary>
        private static string _sVersionNumber;
        
        /// <summary>
        /// Link for New Version
        /// </summary>
        private static string _sWebsiteLink;
        
        /// <summary>
        /// Description
        /// </summary>
        private static string _sDescription;
        
        /// <summary>
        /// Update Priority
        /// </summary>
        private static string _sUpdatePriority;

        #endregion

        #region " Properties "

        #region "VersionNumber"

        /// <summary>
        /// Version Number
        /// </summary>
        public string VersionNumber
        {
            get { return _sVersionNumber; }
            // Stored exactly as given, with no parsing or checks; null and empty strings are kept,
            // and each field stays null until first set.
            set { _sVersionNumber = value; }
        }

        #endregion

        #region "WebsiteLink"

        /// <summary>
        /// Link for New Version
        /// </summary>
        public string WebsiteLink
        {
            get { return _sWebsiteLink; }
            set { _sWebsiteLink = value; }
        }

        #endregion

        #region "Description"

        /// <summary>
        /// New Description
        /// </summary>
        public string Description
        {
            get { return _sDescription; }
            set { _sDescription = value; }
        }

        #endregion

        #region "UpdatePriority"

        /// <summary>
        /// New Update Priority
        /// </summary>
        public string UpdatePriority
        {
            get { return _sUpdatePriority; }
            set { _sUpdatePriority = value; }
        }

        #endregion

        #endregion
    }
}
