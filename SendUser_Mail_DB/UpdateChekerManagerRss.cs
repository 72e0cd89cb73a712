using System.Collections;
using MyRouterTools;

namespace SendUser_Mail_DB
{
    /// <summary>
    /// The update feed as a list: [0] the released version, [1] its download link, [2] the
    /// administrator's message; only "Server Error" when the feed could not be read.
    /// </summary>
    public class UpdateChekerManagerRss
    {
        public ArrayList GetXmlFileUpdate()
        {
            CheckUpdate checkUpdate = new CheckUpdateManager().GetXmlFileUpdate();
            if (string.IsNullOrEmpty(checkUpdate.VersionNumber))
                return new ArrayList { "Server Error" };
            return new ArrayList { checkUpdate.VersionNumber, checkUpdate.WebsiteLink, checkUpdate.Description };
        }
    }
}
