/*
 * Shows a downloaded ad picture, scaled to fit, and opens the ad's link when the picture is
 * clicked. An AdInfo is created once the window handle exists. Its AdReady event then puts the
 * image into the picture box on the UI thread.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Logger_Handdler;

namespace AdTest
{
    /// <summary>
    /// Shows the ad that AdInfo downloads; a click opens the ad's link.
    /// </summary>
    public class AdDisplay : UserControl
    {
        private readonly PictureBox _adPicture = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom, Cursor = Cursors.Hand };
        private AdInfo _adInfo;

        public AdDisplay()
        {
            Controls.Add(_adPicture);
            _adPicture.Click += AdPictureClick;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // The null check keeps a recreated handle from making a second AdInfo. In the designer
            // no AdInfo is made.
            if (_adInfo == null && !DesignMode)
            {
                _adInfo = new AdInfo();
                _adInfo.AdReady += AdInfoAdReady;
            }
        }

        private void AdInfoAdReady(object sender, AdReadyArgs e)
        {
            // BeginInvoke queues the assignment on the control's thread, so AdReady may be raised
            // from any thread.
            BeginInvoke((MethodInvoker)(() => _adPicture.Image = _adInfo.AdImage));
        }

        private void AdPictureClick(object sender, EventArgs e)
        {
            try
            {
                // A click does nothing until an AdInfo with a link exists. A failing Process.Start
                // is logged, not thrown.
                if (_adInfo != null && !string.IsNullOrEmpty(_adInfo.AdLink))
                    Process.Start(_adInfo.AdLink);
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "AdDisplay:::AdPictureClick", ex.Message, ex.StackTrace);
            }
        }
    }
}
