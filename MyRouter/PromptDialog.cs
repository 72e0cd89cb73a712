/*
 * A modal dialog for one side of a file transfer, chosen by isSender. The receiver gets Accept and
 * Reject, plus a save folder that defaults to the desktop. The sender gets Cancel. Once the dialog
 * is shown, a background thread reads the peer's reply from the TcpClient and closes the dialog
 * with its verdict. Callers read DialogResult, and on the receiving side also SavePath.
 */
using System;
using System.Drawing;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Logger_Handdler;

namespace MyRouter
{
    /// <summary>
    /// Asks before a file transfer. The receiving side accepts or rejects the file from the remote
    /// IP and picks the folder to save it in (OK with SavePath). The sending side waits for the
    /// peer's answer: OK when it asks for the file data (SEND_FILE_DATA), Cancel when it rejects
    /// it or when the user stops waiting.
    /// </summary>
    public class PromptDialog : Form
    {
        private readonly Label _lbMessage = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
        private readonly TextBox _txtSavePath = new TextBox { Width = 230 };

        public string SavePath { get; private set; }

        public PromptDialog(bool isSender, TcpClient client, string remoteIp)
        {
            Text = "MyRouter file transfer";
            ClientSize = new Size(360, 130);
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            Controls.Add(_lbMessage);
            Controls.Add(buttons);
            // Both sides have this button. Its DialogResult closes the dialog, and Esc triggers it
            // through CancelButton.
            Button btnCancel = new Button { Text = isSender ? "Cancel" : "Reject", DialogResult = DialogResult.Cancel };
            buttons.Controls.Add(btnCancel);
            CancelButton = btnCancel;
            if (isSender)
            {
                _lbMessage.Text = "Waiting for " + remoteIp + " to accept the file...";
                // Started from Shown rather than the constructor, so the window handle exists for
                // the BeginInvoke in WaitForAnswer.
                Shown += (sender, e) => new Thread(() => WaitForAnswer(client)) { IsBackground = true }.Start();
            }
            else
            {
                _lbMessage.Text = remoteIp + " wants to send you a file. Save it in:";
                _lbMessage.Dock = DockStyle.Top;
                // SavePath holds the desktop path from the start, so it has a value before Accept
                // copies the text box.
                SavePath = _txtSavePath.Text = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                Button btnBrowse = new Button { Text = "Browse..." };
                btnBrowse.Click += BtnBrowseClick;
                Button btnAccept = new Button { Text = "Accept", DialogResult = DialogResult.OK };
                // This handler runs before ShowDialog returns, so SavePath holds the edited path
                // when the caller reads it.
                btnAccept.Click += (sender, e) => SavePath = _txtSavePath.Text;
                buttons.Controls.Add(btnAccept);
                AcceptButton = btnAccept;
                FlowLayoutPanel folder = new FlowLayoutPanel { Dock = DockStyle.Fill };
                folder.Controls.Add(_txtSavePath);
                folder.Controls.Add(btnBrowse);
                Controls.Add(folder);
                // BringToFront makes the Fill panel dock last, so it takes the space left between
                // the top label and the bottom buttons.
                folder.BringToFront();
            }
        }

        private void BtnBrowseClick(object sender, EventArgs e)
        {
            using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog { SelectedPath = _txtSavePath.Text })
            {
                // The text box changes only when a folder is picked with OK.
                if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
                    _txtSavePath.Text = folderBrowserDialog.SelectedPath;
            }
        }

        private void WaitForAnswer(TcpClient client)
        {
            try
            {
                byte[] answer = new byte[512];
                // A single Read of up to 512 bytes is taken as the whole answer, and it blocks
                // this thread until the peer writes or closes. A closed connection reads 0 bytes,
                // an empty string, which counts as a rejection.
                int length = client.GetStream().Read(answer, 0, answer.Length);
                bool accepted = Encoding.ASCII.GetString(answer, 0, length).StartsWith("SEND_FILE_DATA");
                BeginInvoke((MethodInvoker)(() =>
                {
                    if (!accepted)
                        MessageBox.Show(this, "The peer has rejected the file.", "MyRouter", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Setting DialogResult closes the modal dialog: OK when the reply begins with
                    // SEND_FILE_DATA, Cancel otherwise.
                    DialogResult = accepted ? DialogResult.OK : DialogResult.Cancel;
                }));
            }
            catch (Exception ex)
            {
                // After a read error, the dialog stays open until the user cancels.
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "PromptDialog:::WaitForAnswer", ex.Message, ex.StackTrace);
            }
        }
    }
}
