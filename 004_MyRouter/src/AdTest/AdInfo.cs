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
        public event AdReadyHandler AdReady;


        protected virtual void OnAdReady(AdReadyArgs e)
        {

            AdReady(this, e);


        }


        public string AdTitle;
        public string AdImageLink;
        public string AdLink;
        public Image AdImage;
        public bool AdDownloaded;

        public System.Timers.Timer _timer = new System.Timers.Timer();
        public AdInfo()
        {

                _timer.Interval = 120000;
                _timer.Elapsed += new ElapsedEventHandler(_timer_Elapsed);
                System.Threading.Thread od = new Thread(new ThreadStart(DownloadAd));
                od.Start();
            
            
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
                    Thread downloader = new Thread(new ThreadStart(RecursiveDownload));
                    downloader.Start();

                }
                catch (Exception ex)
                {
                    AdDownloaded = false;
                }
                this._timer.Enabled = true;
            }
            else
            {
                this._timer.Enabled = false;
            }

        }
        public void RecursiveDownload()
        {
            try
            {
                string _AdSXML = string.Empty;
                using (WebClient client = new WebClient())
                {
                    _AdSXML = client.DownloadString(SERVER);
                }

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(_AdSXML);
                XmlNodeList adNodes = xmlDoc.GetElementsByTagName("AdInfo");
                XmlElement adElement = (XmlElement)adNodes[0];
                if (adElement.GetElementsByTagName("Title")[0].InnerText == this.AdTitle)
                {
                    RecursiveDownload();
                    return;
                }


                this.AdLink = adElement.GetElementsByTagName("Link")[0].InnerText;
                this.AdImageLink = adElement.GetElementsByTagName("Image")[0].InnerText;
                if (!String.IsNullOrEmpty(this.AdImageLink))
                {

                    using (WebResponse ms = WebRequest.Create(this.AdImageLink).GetResponse())
                    {
                        AdImage = Image.FromStream(ms.GetResponseStream());
                    }

                    this.AdDownloaded = true;
                    OnAdReady(null);

                }
                // If the Image is missing,
                // it might still be downloading
                else
                {
                    RecursiveDownload();
                }

                // Cleanup
                _AdSXML = string.Empty;
                adNodes = null;
                adElement = null;
                xmlDoc = null;
            }

            catch (Exception)
            {
                Thread.Sleep(30000);
                RecursiveDownload();
            }
        }
    }
}
