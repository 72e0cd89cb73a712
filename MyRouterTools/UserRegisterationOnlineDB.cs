/*
 * Subscribes a user to an online mailing list by sending a form-encoded POST to a fixed endpoint
 * and mapping the server's plain-text reply to a numeric code. The name, email and version are
 * escaped and joined into the body. The request stream is written and closed before the response
 * is read. Any exception, such as a network or HTTP error, is logged and returns 0, the same code
 * as an unrecognised reply.
 */
using System;
using System.Net;
using System.Text;
using System.IO;
using Logger_Handdler;

namespace MyRouterTools
{
    public class UserRegisterationOnlineDB
    {
        /// <summary>
        /// Register the user in the online mailing list
        /// </summary>
        public static int bRegisterationUserInOnlineDB(string sUserName, string sUserEmailAddress, string sAppVersion, string sDateTimeReg)
        {
            try
            {
                string MyPostURL = "http://updates.example/webservice/maillist.php";

                int iOutResult = 0;    // 1 => success, 2 => failed, 3 = Duplicate, exists, 4 = access denied

                // Each value is percent-escaped so an & or = inside it cannot split fields, and a
                // null becomes an empty value. The leading & makes the body start with an empty
                // pair.
                string sMyPostData = string.Format("&action=subscribe&Name={0}&Email={1}&AppVersion={2}", 
                    Uri.EscapeDataString(sUserName ?? string.Empty),
                    Uri.EscapeDataString(sUserEmailAddress ?? string.Empty),
                    Uri.EscapeDataString(sAppVersion ?? string.Empty));

                HttpWebRequest httpWReq = (HttpWebRequest)WebRequest.Create(MyPostURL);
                httpWReq.UserAgent = "MyRouterVWR_In_App_Browser";
                httpWReq.Method = "POST";

                //encode the post data
                byte[] postData = System.Text.Encoding.UTF8.GetBytes(sMyPostData);

                //Set the content type of the data being posted.
                httpWReq.ContentType = "application/x-www-form-urlencoded";

                //Set the content length of the string being posted.
                httpWReq.ContentLength = postData.Length;

                // ContentLength was set to the byte count, so exactly those bytes are written and
                // the stream is closed before GetResponse is called.
                Stream reqStream = httpWReq.GetRequestStream();
                reqStream.Write(postData, 0, postData.Length);
                reqStream.Close();

                //get the response
                WebResponse webResponse = httpWReq.GetResponse();
                reqStream = webResponse.GetResponseStream();
                StreamReader readerStream = new StreamReader(reqStream);
                // The reply is unescaped first, so a percent-encoded reply still compares as plain
                // text.
                string responseString = Uri.UnescapeDataString(readerStream.ReadToEnd());

                if (responseString == "success")
                {
                    iOutResult = 1;
                }
                else if(responseString == "failed")
                {
                    iOutResult = 2;
                }
                else if(responseString.Contains("Duplicate") || responseString == "exists")
                {
                    // Any reply that merely contains Duplicate also maps to 3, not only an exact
                    // word.
                    iOutResult = 3;
                }
                else if(responseString == "access denied")
                {
                    iOutResult = 4;
                }
                else
                {
                    iOutResult = 0;
                }
                // Close
                readerStream.Close();
                reqStream.Close();
                webResponse.Close();

                return iOutResult;
            }
            catch(Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "MyRouterTools-+++++bRegisterationUserInOnlineDB+++++",
                    ex.Message, ex.StackTrace);

                return 0;
            }
        }
    }
}
