using System.Drawing;
using System.Windows.Forms;

namespace MyRouter
{
    /// <summary>
    /// The peers found on the ad-hoc network (name, IP address); the ad-hoc window fills the list.
    /// Closing only hides the window, so the list is kept for the next opening.
    /// </summary>
    public class frmAvailablePeers : Form
    {
        public ListView lstPeersConnectedExplorer;

        public frmAvailablePeers()
        {
            lstPeersConnectedExplorer = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            lstPeersConnectedExplorer.Columns.Add("Name", 160);
            lstPeersConnectedExplorer.Columns.Add("IP address", 140);
            Controls.Add(lstPeersConnectedExplorer);
            Controls.Add(new Label { Dock = DockStyle.Bottom, Text = "Press F1 in MyRouter to send a file." });
            Text = "Available peers";
            ClientSize = new Size(320, 240);
            FormClosing += (sender, e) =>
            {
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    e.Cancel = true;
                    Hide();
                }
            };
        }
    }
}
