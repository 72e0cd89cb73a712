/*
 * Starts the application as a single instance: a named mutex decides whether this process runs or
 * only signals the running copy through a broadcast WM_SHOWME. The first instance loads settings,
 * checks the license, sends logged errors on a side thread and picks a main form from the OS
 * version. License results reach it through the LockFeatures event, whose handler can show
 * activation or close the app. Each step logs its own exceptions instead of throwing.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using MyRouter.License;

namespace MyRouter
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                OperatingSystem os = System.Environment.OSVersion;
                // Requesting initial ownership together with the zero-wait check below means only
                // the process that created the mutex gets true; a second copy gets false at once.
                Mutex m = new Mutex(true, "{f1cb797f-bf34-495c-bda9-efe098837651}");
                System.Version objProductVersion = new System.Version(System.Windows.Forms.Application.ProductVersion);
                // Subscribed before LoadMyRouterSettings so that license events raised during
                // verification are handled.
                MyLicense.LockFeatures += new MyRouter.License.MyRouterLicense._LockFeatures(MyLicense_LockFeatures);
                if (args.Length == 1)
                {
                    // The INSTALLER argument relaunches the same executable without arguments and
                    // ends this process at once.
                    if (args[0] == "INSTALLER")
                    {
                        System.Diagnostics.Process.Start(System.Windows.Forms.Application.ExecutablePath);
                        return;
                    }
                }
                if (m.WaitOne(TimeSpan.Zero, true))
                {
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    LoadMyRouterSettings();
                    // The thread is not marked background, so the process stays alive until
                    // sending finishes; it starts after settings load so it reads the user name
                    // and email from loaded settings.
                    new System.Threading.Thread(new ThreadStart(() =>
                    {
                        checkAndSendLogError(objProductVersion.ToString());
                    })).Start();
                    // Versions are matched by string prefix, for example 6.1.7601.65536 without
                    // --AdHoc takes the MainForm branch. The --AdHoc argument or a 5.1 or 6.0
                    // version picks AdHocMainForm; any other version runs no form and falls
                    // through.
                    if ((args.Length == 1 && args[0] == "--AdHoc") || (os.Version.ToString().StartsWith("5.1") || os.Version.ToString().StartsWith("6.0")))
                    {
                        // A 5.1 version with Service Pack 2 is refused; other 5.1 service packs
                        // continue.
                        if ((os.Version.ToString().StartsWith("5.1") && (os.ServicePack == "Service Pack 2")))
                        {
                            MessageBox.Show("MyRouter requires Service Pack 3 to be compatible for AdHoc mode", "MyRouter " + objProductVersion.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            Application.Exit();
                            return;
                        }
                        Application.Run(new AdHocMainForm());
                    }
                    else if ((os.Version.ToString().StartsWith("6.1") || os.Version.ToString().StartsWith("6.2")))
                    {
                        Application.Run(new MainForm());
                    }
                    // Reached after the form's message loop ends, freeing the mutex name for the
                    // next launch.
                    m.ReleaseMutex();
                }
                else
                {
                    // The running instance can match WM_SHOWME because RegisterWindowMessage gives
                    // the same id for the same string in every process.
                    NativeMethods.PostMessage((IntPtr)NativeMethods.HWND_BROADCAST, NativeMethods.WM_SHOWME, IntPtr.Zero, IntPtr.Zero);
                }
            }
            catch (Exception exp)
            {
                Logger_Handdler.LogFile.WriteLog(Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString(), "program.cs:::Main", exp.Message, exp.StackTrace);
            }
        }
        private static void checkAndSendLogError(string sProductVersion)
        {
            try
            {
                Logger_Handdler.LogFile.BSendErrorToEmail(sProductVersion, SettingsClassEntity.UserFullName, SettingsClassEntity.UserEmailAddress);
                sProductVersion = string.Empty;
            }
            catch (Exception exp)
            {
                Logger_Handdler.LogFile.WriteLog(Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString(), "program.cs:::checkAndSendLogError", exp.Message, exp.StackTrace);
            }
        }
        private static void LoadMyRouterSettings()
        {
            try
            {
                // The file name is relative, so it is resolved against the current working
                // directory.
                if ((System.IO.File.Exists("MyRouterApp.xml.enc")))
                {
                    //Load the Settings file MyRouterApp.xml
                    SettingsClass.GetXMLFileSettings();
                }
                else
                {
                    //Create a new Settings file if it is missing
                    SettingsClass.CreateXMLFileSettings();
                }
                // License checking follows settings inside the same try, so a settings failure
                // skips it.
                checkMyRouterLicense();
                return;
            }
            catch (Exception exp)
            {
                Logger_Handdler.LogFile.WriteLog(Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString(), "program.cs:::LoadMyRouterSettings", exp.Message, exp.StackTrace);
                return;
            }
        }
        private static void checkMyRouterLicense()
        {
            try
            {
                if ((System.IO.File.Exists("MyRouterLicense.xml")))
                {
                    try
                    {
                        // Any exception from verification is discarded and startup continues.
                        MyLicense.VerifyLicense("MyRouterLicense.xml");
                    }
                    catch
                    {
                    }
                }
                else
                {
                    // Without a license file, the activation dialog runs modally before any main
                    // form exists.
                    frmActivation actForm = new frmActivation();
                    actForm.ShowDialog();
                    actForm.Dispose();
                }
                return;
            }
            catch (Exception exp)
            {
                Logger_Handdler.LogFile.WriteLog(Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString(), "program.cs:::checkMyRouterLicense", exp.Message, exp.StackTrace);
                return;
            }
        }
        // Handle The License Events
        public static MyRouterLicense MyLicense = new MyRouterLicense();
        /// <summary>
        /// Outcomes are compared by exact text: Banned, Error and Corrupt License close the app,
        /// Beta has expired! only warns, Not Active shows activation, and any other message does
        /// nothing besides being cleared.
        /// </summary>
        private static void MyLicense_LockFeatures(object sender, LicenseArgs data)
        {
            try
            {
                // Close the Application if the License is not valid
                if (data.Msg == "Banned")
                {
                    MessageBox.Show("The MyRouter license for this computer has been Banned.", "MyRouter-ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    ForceClose();
                }
                else if (data.Msg == "Error")
                {
                    MessageBox.Show("An error occured while validating the license" + System.Environment.NewLine + "please try again later.", "MyRouter-ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    ForceClose();
                }
                else if (data.Msg == "Beta has expired!")
                {
                    MessageBox.Show("Sorry! MyRouter Beta version has expired!", "MyRouter-Beta version", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (data.Msg == "Corrupt License")
                {
                    MessageBox.Show("MyRouter has detected an invalid or corrupt license file and will not start until the license is resolved.", "MyRouter-Invalid License.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    ForceClose();
                }
                else if (data.Msg == "Not Active")
                {
                    // Display the Activation Form
                    frmActivation form = new frmActivation();
                    form.ShowDialog();
                    form.Dispose();
                    data.Msg = string.Empty;
                }
                // Msg is cleared whichever branch ran, including unmatched messages.
                data.Msg = string.Empty;
                return;
            }
            catch (Exception exp)
            {
                Logger_Handdler.LogFile.WriteLog(Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString(), "program.cs:::MyLicense_LockFeatures", exp.Message, exp.StackTrace);
                return;
            }
        }
        /// <summary>
        /// When this runs before Application.Run, as during startup verification, MessageLoop is
        /// false and the process ends at once with exit code 1; once a form is running,
        /// Application.Exit closes it and Main resumes at ReleaseMutex.
        /// </summary>
        private static void ForceClose()
        {
            try
            {
                if (Application.MessageLoop)
                {
                    // WinForms app
                    Application.Exit();
                }
                else
                {
                    // Console app
                    System.Environment.Exit(1);
                }
                return;
            }
            catch (Exception exp)
            {
                Logger_Handdler.LogFile.WriteLog(Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString(), "program.cs:::ForceClose", exp.Message, exp.StackTrace);
                return;
            }
        }
    }
}
