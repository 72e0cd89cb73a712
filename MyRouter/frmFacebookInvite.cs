/*
 * Lets the user sign in to Facebook in an embedded browser, lists that user's friends with their
 * pictures in a checkable list, and posts an invitation message to the feed of each checked
 * friend. On Load, if the internet test passes, an OAuth login URL that asks for a token is built
 * and opened in the browser. Every later navigation starts a worker that tries to read an OAuth
 * result from the browser URL; a successful result starts the friend loader, and the send button
 * starts another worker that posts to each checked friend. Workers reach controls only through
 * Invoke. They share the static token and user name, the checked-item counter, and _bCloseForms,
 * which the close button sets so that workers stop touching the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Net;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Facebook;
using Logger_Handdler;
using MyRouter.Resource;
using MyRouterTools;

namespace MyRouter
{
    public partial class frmFacebookInvite : Form
    {
        /// <summary>
        /// Holds one downloaded picture per loaded friend, added in the same order as the list
        /// items, so a friend's ImageIndex is also the position of its picture here.
        /// </summary>
        private readonly ImageList _objImageList = new ImageList();

        /// <summary>
        /// Starts as the machine culture and is replaced in the Load handler by the culture from
        /// the saved language setting; ChangeLang and the error-text lookups read their strings
        /// with it.
        /// </summary>
        private CultureInfo _cultureInfo = CultureInfo.CurrentCulture;

        /// <summary>
        /// Passed as AppId to the OAuth client that builds the login URL.
        /// </summary>
        private const string _appId = "YOUR_FACEBOOK_APP_ID";

        private const string _sFacebookURL = "https://login.facebook.com/login.php?login_attempt=1";

        /// <summary>
        /// Static, so it is shared by every instance of this form; the friend loader stores the
        /// token parsed from the browser URL here, and the send worker builds its FacebookClient
        /// from it.
        /// </summary>
        private static string _accesstoken = string.Empty;

        private const string SXmlFileNameSetting = "MyRouterApp.xml.enc";

        /// <summary>
        /// Static and filled from the name field of the "me" request; it becomes the {0}
        /// placeholder of the invitation text.
        /// </summary>
        private static string _sUserFullName = string.Empty;

        /// <summary>
        /// Net number of checked list items, counted in the ItemCheck handler; the send button is
        /// shown only while it is above zero.
        /// </summary>
        private int _nCheckedItemSelect;

        /// <summary>
        /// Stays null until the Load handler runs with a working connection, so resource lookups
        /// made before that fail with an exception, which the surrounding catch then logs.
        /// </summary>
        private ResourceManager _objResourceManager;

        /// <summary>
        /// Set by the close button before Close(); the worker threads check it before each UI call
        /// so that they stop calling Invoke on a form that is closing.
        /// </summary>
        private bool _bCloseForms;

        public frmFacebookInvite()
        {
            // Builds the designer controls; the next line then replaces the designer's
            // CenterScreen position with CenterParent.
            InitializeComponent();
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// Hanldes the MouseLeave event of the btnSendInvitation control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void BtnSendInvitationMouseLeave(object sender, EventArgs e)
        {
            // Puts back the normal send image when the pointer leaves the button; MouseMove swaps
            // in the hover image.
            try
            {
                btnSendInvitation.Image = Properties.Resources.SendFeedback;
            }
            catch (Exception ex)
            {               
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "FrmFacebookInvite:::BtnSendInvitationMouseLeave", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Handles the MouseMove event of the btnSendInvitation control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
        private void BtnSendInvitationMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                btnSendInvitation.Image = Properties.Resources.SendFeedback_hover;
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "FrmFacebookInvite:::BtnSendInvitationMouseMove", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Handles the MouseLeave event of the btnClose control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void BtnCloseMouseLeave(object sender, EventArgs e)
        {
            try
            {
                // Together with BtnCloseMouseMove this gives the close button its hover effect.
                btnClose.Image = Properties.Resources.close;
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "FrmFacebookInvite:::BtnCloseMouseLeave", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Handles the MouseMove event of the btnClose control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
        private void BtnCloseMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                btnClose.Image = Properties.Resources.close_hover;
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "FrmFacebookInvite:::BtnCloseMouseMove", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Handles the Click event of the btnClose control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void BtnCloseClick(object sender, EventArgs e)
        {
            try
            {
                // Set before Close() so that running loader and sender threads see the flag and
                // skip their remaining Invoke calls.
                _bCloseForms = true;
                Close();
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "FrmFacebookInvite:::BtnCloseClick", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Handles the Click event of the btnSendInvitation control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void BtnSendInvitationClick(object sender, EventArgs e)
        {
            try
            {
                // The posting runs on its own thread so that the network calls do not block the
                // UI; this catch only sees errors raised while starting the thread.
                new Thread(vSendUserInvitations).Start();
            }
            catch (Exception ex)
            {
                // Depends on _objResourceManager, which is only set once the Load handler has
                // found a connection.
                lbErrorMessage.Text = _objResourceManager.GetString("_AnErrorOccurredWhenSendFacebook", _cultureInfo);
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "FrmFacebookInvite:::btnSendInvitation_Click", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Handles the Load event of the FrmCustomMessageBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void FrmCustomMessageBoxLoad(object sender, EventArgs e)
        {
            try
            {
                // With no connection, the else branch puts the bundled offline HTML page into the
                // browser, and no login page is opened.
                var lResponse = CheckInternetConnection.BTestInternetConnection();
                if (lResponse)
                {
                    // Picks the culture used for resource lookups from the saved language setting.
                    _cultureInfo = CultureInfo.GetCultureInfo(SettingsClassEntity.Language == "en" ? "en" : SettingsClassEntity.Language);

                    if (!string.IsNullOrEmpty(SettingsClassEntity.Language))
                    {
                        // Both thread cultures are changed only for a non-empty setting, which
                        // also affects formatting and resource lookups made later on the UI
                        // thread.
                        Thread.CurrentThread.CurrentCulture = new CultureInfo(SettingsClassEntity.Language);
                        Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;
                    }

                    // Must come before ChangeLang, which reads the header and error texts through
                    // this manager.
                    _objResourceManager = new ResourceManager("MyRouter.Resource.MainResource", typeof(FrmMainSettings).Assembly);
                    ChangeLang();
                    // The requested permissions are sent as the OAuth "scope" value.
                    var permissions = new[] { "publish_stream", "offline_access" };
                    var fb = new FacebookOAuthClient { AppId = _appId };
                    // response_type "token" asks for the access token to be returned in the
                    // redirect URL, which the Navigated handler later parses; "popup" asks for the
                    // compact login page.
                    var loginParameters = new Dictionary<string, object>
                                              {
                                                  {"response_type", "token"},
                                                  {"display", "popup"}
                                              };
                    // The array always has two entries here, so the branch is taken and the scope
                    // becomes "publish_stream,offline_access".
                    if (permissions.Length > 0)
                    {
                        var extendedPermissions = new StringBuilder();
                        extendedPermissions.Append(string.Join(",", permissions));
                        loginParameters["scope"] = extendedPermissions.ToString();
                    }

                    var loginUri = fb.GetLoginUrl(loginParameters);
                    // The connection is tested a second time right before navigating; if it fails,
                    // the error note and icon take the place of the browser.
                    if (CheckInternetConnection.BTestInternetConnection())
                        webBrowser1.Navigate(loginUri);
                    else
                    {
                        // Load runs on the UI thread, so this Invoke runs the lambda
                        // synchronously.
                        Invoke((MethodInvoker)(() =>
                        {
                            imgSendLoader.Visible = false;
                            webBrowser1.Visible = false;
                            lbErrorMessage.Visible = true;
                            pictureBoxConnectionError.Visible = true;
                        }));
                    }

                    // The helper thread uses Invoke to show the loader image and to hook
                    // DisabledLoaderControls, which hides that loader once a document has loaded.
                    new Thread(ShowLoaderPagefacebookload).Start();
                }
                else
                {
                    webBrowser1.DocumentText = Properties.Resources.htmlPageForFacebookForms;
                }

            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "FrmFacebookInvite:::FrmCustomMessageBoxLoad", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Handles the DocumentCompleted event of the webBrowser1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.WebBrowserDocumentCompletedEventArgs"/> instance containing the event data.</param>
        private void DisabledLoaderControls(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {
                // Attached by ShowLoaderPagefacebookload; it runs on every DocumentCompleted, so
                // the loader image is hidden as soon as any page finishes loading.
                imgSendLoader.Visible = false;
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "FrmFacebookInvite:::DisabledLoaderControls", ex.Message, ex.StackTrace);
            }

        }

        /// <summary>
        /// Handles the Navigated event of the webBrowser1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.WebBrowserNavigatedEventArgs"/> instance containing the event data.</param>
        private void WebBrowser1Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            try
            {
                // Runs on every navigation, including redirects inside the login flow; the worker
                // only acts when the new URL holds an OAuth result.
                new Thread(GeUserFacebookFreinds).Start();
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "FrmFacebookInvite:::WebBrowser1Navigated", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Handles the DocumentCompleted event of the webBrowser1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.WebBrowserDocumentCompletedEventArgs"/> instance containing the event data.</param>
        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {
                // The browser raises DocumentCompleted on the UI thread, so DocumentText can be
                // read here directly.
                WebBrowser wb = sender as WebBrowser;
                string htmlCode = wb.DocumentText;
                // When the page text contains one of these browser error phrases, the bundled
                // offline page is shown in its place.
                if (htmlCode.Contains("Navigation Canceled") || htmlCode.Contains("This program cannot display the webpage"))
                {
                    webBrowser1.DocumentText = Properties.Resources.htmlPageForFacebookForms;
                }
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "FrmFacebookInvite:::webBrowser1_DocumentCompleted", ex.Message, ex.StackTrace);
            }
        }

        private void lstViewFacebookFreinds_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            try
            {
                // ItemCheck fires before the change is applied, so e.NewValue is the state the
                // item is about to take, not the current one.
                var selecteUser = lstViewFacebookFreinds.Items[e.Index];
                // For example, checking two friends and then unchecking one leaves the counter at
                // 1, and the send button stays visible.
                if (e.NewValue == CheckState.Checked)
                    _nCheckedItemSelect++;
                else
                    _nCheckedItemSelect--;

                btnSendInvitation.Visible = _nCheckedItemSelect > 0;
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "FrmFacebookInvite:::lstViewFacebookFreinds_ItemCheck", ex.Message, ex.StackTrace);
            }
        }

        private void cboxSelectAllUser_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (!bcheckbox)
                {
                    // Each change flips the bcheckbox flag, and the caption and the check
                    // state applied to every item follow it.
                    cboxSelectAllUser.Text = MainResource.RemoveAllSelect;
                    bcheckbox = true;
                }
                else
                {
                    cboxSelectAllUser.Text = MainResource.SelectAllSelect;
                    bcheckbox = false;
                }

                // Setting Checked on each item raises ItemCheck for that item, so the counter and
                // the send button's visibility are updated by that handler.
                var items = lstViewFacebookFreinds.Items;
                foreach (ListViewItem item in items)
                    item.Checked = bcheckbox;
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "FrmFacebookInvite:::cboxSelectAllUser_CheckedChanged", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Called through the loader delegate with Invoke, so the visibility change happens on the
        /// UI thread.
        /// </summary>
        private void Loader(bool isVisible)
        {
            try
            {
                imgSendLoader.Visible = isVisible;
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(),
                    "MainForm ++++ SendUserEmailLoader() ++++", ex.Message, ex.StackTrace);
            }
        }

        private void ShowLoaderPagefacebookload()
        {
            try
            {
                // Runs on a worker thread, so both the loader change and the event subscription
                // are marshalled to the UI thread.
                Invoke((MethodInvoker)(() =>
                                           {
                                               imgSendLoader.Visible = true;
                                               webBrowser1.DocumentCompleted +=
                                                   new WebBrowserDocumentCompletedEventHandler(
                                                       DisabledLoaderControls);

                                           }));
            }
            catch (Exception ex)
            {
                // On failure, the loader is hidden again through the control's own Invoke.
                imgSendLoader.Invoke(new loader(Loader), false);
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "frmFacebookInvitation ++++ SendUserAndAdministratorEmail() ++++", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// "getListViewItems" returns a listview item collection
        /// </summary>
        /// <param name="lstview">Type of List view</param>
        /// <returns>List view item collection</returns>
        private ListView.ListViewItemCollection getListViewItems(ListView lstview)
        {
            try
            {
                // The clones are gathered in a collection owned by a new, unshown ListView; a
                // ListViewItem can belong to only one ListView at a time, so the original items
                // cannot be added there.
                var items = new ListView.ListViewItemCollection(new ListView());
                // The parameter is used only to decide which thread must do the work; the checked
                // items are always read from lstViewFacebookFreinds.
                if (!lstview.InvokeRequired)
                {
                    foreach (ListViewItem item in lstViewFacebookFreinds.CheckedItems)
                    {
                        items.Add((ListViewItem)item.Clone());
                    }

                    return items;
                }
                // When called from a worker, the method calls itself again on the UI thread
                // through the GetItems delegate and returns that result.
                return (ListView.ListViewItemCollection)Invoke(new GetItems(getListViewItems), new object[] { lstview });
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "frmFacebookInvite:::getListViewItems", ex.Message, ex.StackTrace);
                // Returning null means a failed read reaches the send loop as a null collection,
                // and the send worker's catch then handles the resulting error.
                return null;
            }
        }

        /// <summary>
        /// Sends the user facebook invitation.
        /// </summary>
        private void vSendUserInvitations()
        {
            try
            {
                // Shows the small send spinner on the UI thread; every path through this method
                // hides it again unless the form is closing.
                pBoxSendUserInvitation.Invoke(new SendFrindsInvitations(vSendFreindsInvititions), new object[] { true });
                // The browser URL has to be read on the UI thread, so it is fetched with Invoke
                // and wrapped only to carry the Uri.
                var args = new WebBrowserNavigatedEventArgs((Uri)Invoke(new Func<Uri>(() => webBrowser1.Url)));
                // The client is built from whatever token _accesstoken holds at this point, which
                // the friend loader stored earlier.
                var client = new FacebookClient(_accesstoken);

                // The send is attempted only when the current browser URL parses as an OAuth
                // result; if it does not parse, the method just hides the spinner.
                if (FacebookOAuthResult.TryParse(args.Url, out var result))
                {
                    if (result.IsSuccess)
                    {
                        Invoke((MethodInvoker)(() =>
                                                   {
                                                       lstViewFacebookFreinds.CheckBoxes = true;
                                                       lstViewFacebookFreinds.Visible = true;
                                                       webBrowser1.Visible = false;

                                                   }));

                        _accesstoken = result.AccessToken;
                        var publishArgs = new Dictionary<string, object>();

                        // Returns clones of the checked items, copied on the UI thread, so the
                        // loop below does not touch the live list from this worker.
                        var sentList = getListViewItems(lstViewFacebookFreinds);

                        foreach (ListViewItem item in sentList)
                        {
                            // {0} is the signed-in user's name and {1} is the friend's display
                            // name.
                            publishArgs["message"] = string.Format("Dear {1},\n {0} has invited you to try MyRouter, \nTo download MyRouter visit \nhttp://apps.facebook.com/myrouter\n\nThank you, MyRouter Team", _sUserFullName, item.Text);
                            // Each item's Tag holds the friend id set by the loader, so each post
                            // goes to "/{id}/feed", one request per checked friend.
                            client.Post("/" + item.Tag + "/feed", publishArgs);
                        }

                        // Unchecking every item raises ItemCheck, which lowers the counter; the
                        // send button is then hidden.
                        Invoke((MethodInvoker)(() =>
                        {
                            foreach (ListViewItem item in lstViewFacebookFreinds.Items)
                                item.Checked = false;
                        }));
                        Invoke((MethodInvoker)(() => btnSendInvitation.Visible = false));
                    }
                    else
                    {
                        // A result that parses but does not report success shows the error note.
                        Invoke((MethodInvoker)(() => lbErrorMessage.Visible = true));
                    }
                }
                pBoxSendUserInvitation.Invoke(new SendFrindsInvitations(vSendFreindsInvititions), new object[] { false });
            }
            catch (Exception ex)
            {
                // When the form is closing, the worker leaves the controls alone and only writes
                // the log.
                if (!_bCloseForms)
                {
                    pBoxSendUserInvitation.Invoke(new SendFrindsInvitations(vSendFreindsInvititions), new object[] { false });
                    Invoke((MethodInvoker)(() => lbErrorMessage.Visible = true));
                }

                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "FrmFacebookInvite:::vSendUserInvitations", ex.Message, ex.StackTrace);
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// Gets the loader response server.
        /// </summary>
        /// <param name="isVisible">if set to <c>true</c> [is visible].</param>
        private void VLoaderResponseServer(bool isVisible)
        {
            try
            {
                // Meant to be called through Invoke; it logs and then rethrows, so the exception
                // reaches the thread that called Invoke.
                imgGetFreindsList.Visible = isVisible;
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "frmFacebookInvite ++++ VLoaderResponseServer() ++++", ex.Message, ex.StackTrace);
                throw;
            }
        }

        private void vSendFreindsInvititions(bool isVisible)
        {
            try
            {
                // Shows or hides the spinner next to the send button; the send worker calls it
                // through the SendFrindsInvitations delegate.
                pBoxSendUserInvitation.Visible = isVisible;
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "frmFacebookInvite ++++ VLoaderResponseServer() ++++", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Gets the loader response server.
        /// </summary>
        /// <param name="isVisible">if set to <c>true</c> [is visible].</param>
        private void VLoaderGetFrindsList(bool isVisible)
        {
            try
            {
                imgGetFreindsList.Visible = isVisible;
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "frmFacebookInvite ++++ VLoaderGetFrindsList() ++++", ex.Message, ex.StackTrace);
                throw;
            }
        }

        private void GeUserFacebookFreinds()
        {
            try
            {
                // Runs on its own thread after every navigation, so it reads the browser URL
                // through Invoke.
                var args = new WebBrowserNavigatedEventArgs((Uri)Invoke(new Func<Uri>(() => webBrowser1.Url)));
                if (FacebookOAuthResult.TryParse(args.Url, out var result))
                {
                    // Loading is handed to another thread, and the select-all box is shown once
                    // the URL holds an OAuth result, whether or not that result reports success.
                    new Thread(() => vGetUserFacebookFrinds(result)).Start();
                    Invoke((MethodInvoker)(() => cboxSelectAllUser.Visible = true));
                }
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "FrmFacebookInvite:::GeUserFacebookFreinds", ex.Message, ex.StackTrace);
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// Resizes the image.
        /// </summary>
        /// <param name="image">image for resizing.</param>
        /// <param name="width">image witdth.</param>
        /// <param name="height">image height.</param>
        /// <returns></returns>
        public static Bitmap ResizeImage(Image image, int width, int height)
        {
            try
            {
                // Width and height must be positive, since the Bitmap constructor throws
                // otherwise; that case is caught below, logged, and returns null.
                var destImage = new Bitmap(width, height);
                // Copies the source DPI so the resized bitmap keeps the source's physical scale.
                destImage.SetResolution(image.HorizontalResolution, image.VerticalResolution);
                using (var graphics = Graphics.FromImage(destImage))
                {
                    graphics.CompositingQuality = CompositingQuality.HighQuality;
                    graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    graphics.SmoothingMode = SmoothingMode.HighQuality;
                    // The whole source image is stretched to fill the new size, so the aspect
                    // ratio is not kept when the target proportions differ.
                    graphics.DrawImage(image, 0, 0, destImage.Width, destImage.Height);
                }
                return destImage;
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "frmFacebookInvite:::ResizeImage", ex.Message, ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Get Facebook freinds.
        /// </summary>
        private void vGetUserFacebookFrinds(FacebookOAuthResult result)
        {
            try
            {
                if (result.IsSuccess)
                {
                    // Each _bCloseForms check before an Invoke stops the worker from touching a
                    // form that is closing.
                    if (_bCloseForms) return;
                    imgGetFreindsList.Invoke(new GetFrindsList(VLoaderResponseServer), new object[] { true });
                    Invoke((MethodInvoker)(() =>
                    {
                        lstViewFacebookFreinds.CheckBoxes = true;
                        lstViewFacebookFreinds.Visible = true;
                        webBrowser1.Visible = false;
                    }));
                    // Stores the token in the static field, where the send worker later reads it.
                    _accesstoken = result.AccessToken;
                    var client = new FacebookClient(_accesstoken);

                    // Both Graph requests are blocking calls made on this worker thread; the "me"
                    // result supplies the name used in invitations.
                    dynamic friendArgs = client.Get("/me/friends");
                    dynamic meArgs = client.Get("me");

                    _sUserFullName = meArgs.name;
                    var dTable = new DataTable("FriendInfo");
                    dTable.Columns.Add(new DataColumn("FriendName"));
                    dTable.Columns.Add(new DataColumn("FriendImage"));
                    // Attached to the list at first; once the first friend loads it is replaced by
                    // _objImageList, which holds the downloaded pictures.
                    var listViewImageList = new ImageList
                    {
                        ImageSize = new Size(50, 50),
                        TransparentColor = Color.White
                    };
                    if (_bCloseForms) return;
                    Invoke(new MethodInvoker(() =>
                    {
                        lstViewFacebookFreinds.View = View.LargeIcon;
                        lstViewFacebookFreinds.LargeImageList = listViewImageList;
                    }));
                    var counter = 0;
                    var loaded = 0;
                    // The first pass only counts the friends, so the progress text can show a
                    // total such as "Friends Loaded: 2/3".
                    foreach (var item in friendArgs["data"])
                    {
                        counter++;
                    }
                    if (_bCloseForms) return;
                    Invoke(new MethodInvoker(() => { loadedFriends.Visible = true; loadedFriendsNote.Visible = true; }));
                    foreach (var item in friendArgs["data"])
                    {
                        if (!_bCloseForms)
                        {
                            string friendName = item["name"];
                            string friendId = item["id"];
                            var image = "https://graph.facebook.com/" + friendId + "/picture";
                            // Downloaded pictures are scaled to 40x40 when they are added to this
                            // list.
                            _objImageList.ImageSize = new Size(40, 40);
                            var link = WebRequest.Create(image);
                            // Each picture is fetched with a synchronous web request, one at a
                            // time, so loading takes longer as the friend count grows.
                            var response = link.GetResponse();
                            var st = response.GetResponseStream();
                            var objBitmap = new Bitmap(st);
                            st.Dispose();
                            if (_bCloseForms) return;
                            // The bitmap is added on the UI thread before the matching item is
                            // built, which keeps ImageIndex equal to that picture's position.
                            Invoke(new MethodInvoker(() => _objImageList.Images.Add(objBitmap)));
                            dTable.Rows.Add(friendName, image);
                            var items = new ListViewItem
                            {
                                ImageIndex = loaded,
                                Text = friendName,
                                Tag = friendId
                            };
                            loaded++;
                            if (_bCloseForms) return;
                            // Invoke blocks until the UI thread has run the lambda, so the label
                            // shows this loop's value of loaded; with three friends, after the
                            // second the text reads 2/3.
                            Invoke(new MethodInvoker(() => {
                                lstViewFacebookFreinds.LargeImageList = _objImageList;
                                lstViewFacebookFreinds.Items.Add(items);
                                loadedFriends.Text = "Friends Loaded: " + loaded.ToString() + "/" + counter.ToString();
                                // Select-all is enabled once every counted friend has been added.
                                if (loaded == counter)
                                {
                                    cboxSelectAllUser.ForeColor = Color.White;
                                    cboxSelectAllUser.Enabled = true;
                                }
                            }));
                        }
                        else
                        {
                            // If the form closes during the loop, it is hidden on the UI thread
                            // and the loop stops.
                            Invoke(new MethodInvoker(Hide));
                            break;
                        }
                    }
                }
                // When closing, the method returns without hiding the friends loader.
                if (_bCloseForms) return;
                imgGetFreindsList.Invoke(new GetFrindsList(VLoaderResponseServer), new object[] { false });
            }
            catch (Exception ex)
            {
                if (!_bCloseForms)
                    imgGetFreindsList.Invoke(new GetFrindsList(VLoaderResponseServer), new object[] { false });

                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "FrmFacebookInvite:::vGetUserFacebookFrinds() ", ex.Message, ex.StackTrace);
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// The select-all toggle state of this dialog.
        /// </summary>
        private bool bcheckbox = false;

        /// <summary>
        /// Chanes the language on UI for selected language.
        /// </summary>
        private void ChangeLang()
        {
            try
            {
                // Sets the header and error texts from the resource manager, using the culture
                // chosen in the Load handler.
                transparentLabel2.Text = _objResourceManager.GetString("_FacebookHeader", _cultureInfo);
                lbErrorMessage.Text = _objResourceManager.GetString("_AnErrorOccurredWhenSendFacebook", _cultureInfo);
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "FrmFacebookInvite:::ChangeLang", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// These delegates let worker threads run the small visibility setters and the item reader
        /// on the UI thread through Control.Invoke.
        /// </summary>
        private delegate void loader(bool isVisible);

        /// <summary>
        /// Has the signature of getListViewItems, so that method can call itself again on the UI
        /// thread when needed.
        /// </summary>
        private delegate ListView.ListViewItemCollection GetItems(ListView lstview);

        private delegate void SendUserFacebookInvitations(bool isVisible);

        private delegate void SendFrindsInvitations(bool isVisible);

        private delegate void GetFrindsList(bool isVisible);
    }
}
