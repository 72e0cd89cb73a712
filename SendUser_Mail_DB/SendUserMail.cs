/*
 * Builds the program's mails from the caller's strings, as HTML with <br /> line breaks except for
 * feedback, and hands each one to a single MailController. Each method returns what that
 * controller's send call reports.
 */
namespace SendUser_Mail_DB
{
    /// <summary>
    /// The program's registration, feedback and machine-information mails, sent through MailController.
    /// </summary>
    public class SendUserMail
    {
        private const string SAdministratorEmail = "support@hotspot-app.example";

        private readonly MailController _mailController = new MailController();

        /// <summary>
        /// Welcomes the new user and tells the administrator of the registration.
        /// </summary>
        public bool objRegisterNewUserSendEmailRegisterNewUser(string sToEmail, string sFullName, string sAdministratorEmail, string sPassword, string sVersion)
        {
            // Both mails are always attempted, so the administrator's mail goes out even if the
            // user's failed. The result is true only when both calls return true.
            bool bUserMail = _mailController.SendMail(sToEmail, "MyRouter " + sVersion + " registration",
                "Dear " + sFullName + ",<br />you are now registered for MyRouter notifications.");
            bool bAdministratorMail = _mailController.SendMail(sAdministratorEmail, "MyRouter " + sVersion + " new user",
                "Name: " + sFullName + "<br />Email: " + sToEmail);
            return bUserMail && bAdministratorMail;
        }

        public bool objRegisterSendFeedback(string sFullName, string sEmail, string sFeedback)
        {
            // The body is plain text with \n, and the caller's address goes to SendMail_FeedBack
            // instead of to a fixed recipient.
            return _mailController.SendMail_FeedBack(sEmail, "Name: " + sFullName + "\n" + sFeedback);
        }

        public bool objSendComputerInfo(string sVersion, string sFullName, string sEmail, string sInfo)
        {
            // This mail goes to the fixed SAdministratorEmail, whereas registration takes the
            // administrator's address as an argument.
            return _mailController.SendMail(SAdministratorEmail, "MyRouter " + sVersion + " machine information",
                "Name: " + sFullName + "<br />Email: " + sEmail + "<br />" + sInfo);
        }

        public bool objSendComputerInfoFirstTime(string sInfo)
        {
            return _mailController.SendMail(SAdministratorEmail, "MyRouter machine information", sInfo);
        }
    }
}
