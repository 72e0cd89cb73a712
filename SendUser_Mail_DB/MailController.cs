/*
 * Sends HTML mail over SMTP on port 587 with SSL, signing in with the account held in the two
 * fields. The host comes from the SmtpHost app setting and falls back to smtp.gmail.com when that
 * setting is missing. SendMail sends from the account to a given recipient, while
 * SendMail_FeedBack sends from the user's address to the account. Both log any failure and return
 * false instead of throwing, so callers must check the returned bool.
 */
using System;
using System.Configuration;
using System.Net;
using System.Net.Mail;
using Logger_Handdler;

namespace SendUser_Mail_DB
{
    /// <summary>
    /// Inculed Methoden for Send mail over gmail. Require gmail account and recomanded create a specipic
    /// account for the app. Update the sUserName & sPassword with account
    /// </summary>
    public class MailController
    {

        /// <summary>
        /// Used as the login name for both methods, as the From address in SendMail, and as the To
        /// address for feedback.
        /// </summary>
        private string sUserName = "router.app@mail.example";
        private string sPassword = "YOUR_MAIL_PASSWORD";

        /// <summary>
        /// Send mail over gmail protcall
        /// </summary>
        /// <param name="sToUser"></param>
        /// <param name="sSubjectEmail"></param>
        /// <param name="sMessageBody"></param>
        /// <returns></returns>
        public bool SendMail(string sToUser, string sSubjectEmail, string sMessageBody)
        {
            try
            {
                var basicCredential = new NetworkCredential(sUserName,sPassword);

                var fromAddress = new MailAddress(sUserName);
                // MailAddress throws FormatException for a malformed or empty address; the catch
                // turns that into a false return.
                var toAddress = new MailAddress(sToUser);
                var message = new MailMessage() { From = fromAddress };
                message.To.Add(toAddress);
                message.Subject = sSubjectEmail;
                message.Body = sMessageBody;
                // The body is sent as HTML exactly as given, so the caller must escape any text
                // that should not be read as markup.
                message.IsBodyHtml = true;
                var smtpClient = new SmtpClient(ConfigurationManager.AppSettings["SmtpHost"] ?? "smtp.gmail.com", 587)
                {
                    UseDefaultCredentials = false,
                    EnableSsl = true,
                    Credentials = basicCredential
                };
                // Both message and client are disposed right after Send, and that includes the
                // case where Send throws.
                using (message)
                using (smtpClient)
                    smtpClient.Send(message);

                return true;
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(),
                                 "SendUser_Mail_DB::SendMail()", ex.Message, ex.StackTrace);
                return false;
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// Send user feedback to our email
        /// </summary>
        /// <param name="sUserEmailAddress"></param>
        /// <param name="sUserNote"></param>
        /// <returns></returns>
        public bool SendMail_FeedBack(string sUserEmailAddress, string sUserNote)
        {
            try
            {
                var basicCredential = new NetworkCredential(sUserName, sPassword);

                // The sender is the user's address while authentication still uses the account's
                // credentials.
                var fromAddress = new MailAddress(sUserEmailAddress);
                var toAddress = new MailAddress(sUserName);
                var message = new MailMessage() { From = fromAddress };
                message.To.Add(toAddress);
                message.Subject = "Feedback Message";
                // The text is HTML-encoded before newlines become <br /> tags, so markup typed by
                // the user shows up literally while the added line breaks still render.
                message.Body = System.Net.WebUtility.HtmlEncode("Email User Address : " + sUserEmailAddress + "\n\n\n User Note:\n\n" + sUserNote).Replace("\n", "<br />");
                message.IsBodyHtml = true;
                var smtpClient = new SmtpClient(ConfigurationManager.AppSettings["SmtpHost"] ?? "smtp.gmail.com", 587)
                {
                    UseDefaultCredentials = false,
                    EnableSsl = true,
                    Credentials = basicCredential
                };
                using (message)
                using (smtpClient)
                    smtpClient.Send(message);

                return true;
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(),
                                 "SendUser_Mail_DB::SendMail_FeedBack()", ex.Message, ex.StackTrace);
                return false;
            }
            finally
            {
                GC.Collect();
            }
        }
    }
}
