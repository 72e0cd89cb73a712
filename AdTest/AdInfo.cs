/*
 * Fetches an ad description as XML from SERVER, downloads its image, and raises AdReady when a new
 * ad has been stored in the public fields. The constructor starts a first download on its own
 * thread, and DownloadAd re-enables the timer when it finishes, so later downloads run from
 * Elapsed every interval. DownloadAd runs DownloadAdOnce on a joined thread and keeps the timer
 * off meanwhile, so the fields change from background threads.
 */
using System;
using System.IO;
using System.Drawing;
using System.Xml;
using System.Net;
using System.Threading;
using System.Timers;
using System.Windows;
using MyRouterTools;


namespace AdTest
{
    public class AdInfo
    {
        /// <summary>
        /// Raised on the download thread, not the UI thread, so handlers that touch controls must
        /// marshal the call.
        /// </summary>
        public event AdReadyHandler AdReady;


        protected virtual void OnAdReady(AdReadyArgs e)
        {

            AdReady?.Invoke(this, e);


        }


        public string AdTitle;
        public string AdImageLink;
        public string AdLink;
        public Image AdImage;
        public bool AdDownloaded;

        public System.Timers.Timer _timer = new System.Timers.Timer();
        public AdInfo()
        {

                // 120000 ms is two minutes. The timer is not enabled here; the first DownloadAd
                // enables it when it finishes.
                _timer.Interval = 120000;
                _timer.Elapsed += new ElapsedEventHandler(_timer_Elapsed);
                System.Threading.Thread firstDownload = new Thread(new ThreadStart(DownloadAd));
                firstDownload.Start();
            
            
        }
        private void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            DownloadAd();        }

        static string SERVER = "http://ads.adserver.example/xml.php";
        private void DownloadAd()
        {
            // Check the Internet connection
            if (CheckInternetConnection.BTestInternetConnection())
            {
                this._timer.Enabled = false;
                try
                {
                    Thread downloader = new Thread(new ThreadStart(DownloadAdOnce));
                    downloader.Start();
                    // The timer stays off until this download ends, so downloads never overlap.
                    downloader.Join();

                }
                catch (Exception ex)
                {
                    // Only failures to start or join the thread land here, since DownloadAdOnce
                    // catches its own errors.
                    AdDownloaded = false;
                }
                this._timer.Enabled = true;
            }
            else
            {
                // No connection now: the timer asks again later.
                this._timer.Enabled = true;
            }

        }
        public void DownloadAdOnce()
        {
            try
            {
                string _AdSXML = string.Empty;
                using (WebClient client = new WebClient())
                {
                    _AdSXML = client.DownloadString(SERVER);
                }

                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, external DTDs or entities named in the response are not
                // fetched.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(_AdSXML);
                XmlNodeList adNodes = xmlDoc.GetElementsByTagName("AdInfo");
                // Only the first AdInfo element is read; a response without one throws and is
                // logged below.
                XmlElement adElement = (XmlElement)adNodes[0];
                // The same ad again: nothing new to show until the timer's next download.
                if (adElement.GetElementsByTagName("Title")[0].InnerText == this.AdTitle)
                {
                    return;
                }


                this.AdLink = adElement.GetElementsByTagName("Link")[0].InnerText;
                this.AdImageLink = adElement.GetElementsByTagName("Image")[0].InnerText;
                if (!String.IsNullOrEmpty(this.AdImageLink))
                {

                    // A copy of the image, which needs no stream once the response is closed.
                    using (WebResponse response = WebRequest.Create(this.AdImageLink).GetResponse())
                    using (Image image = Image.FromStream(response.GetResponseStream()))
                    {
                        AdImage = new Bitmap(image);
                    }

                    // The title is stored only after the image loads, so an ad whose image link is
                    // empty is seen as new again on the next pass.
                    this.AdTitle = adElement.GetElementsByTagName("Title")[0].InnerText;
                    this.AdDownloaded = true;
                    // Handlers get null, not an AdReadyArgs instance.
                    OnAdReady(null);

                }
                // If the Image is missing,
                // it might still be downloading: the timer's next download asks again

                // Cleanup
                _AdSXML = string.Empty;
                adNodes = null;
                adElement = null;
                xmlDoc = null;
            }

            catch (Exception ex)
            {
                // The timer's next download tries again.
                Logger_Handdler.LogFile.WriteLog(Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString(), "AdInfo:::DownloadAdOnce", ex.Message, ex.StackTrace);
            }
        }
    }
}
