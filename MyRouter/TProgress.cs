/*
 * Runs a single file transfer in a small progress dialog, over a socket that is already open,
 * either receiving or sending. The Load handler starts HandleIncomingFile or HandleOutgoingFile on
 * a new thread, and each worker pushes UI updates back through Invoke using the shared callback
 * field. The two sides exchange ASCII text messages: SEND_FILE_DATA from the receiver, a FILEDATA
 * header from the sender, SEND_FILE from the receiver, then the raw file bytes, and finally
 * COMPLETE from the receiver. The Stop button sets stopped and closes the sockets, which ends the
 * blocked worker without an error box.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Net.Sockets;
using System.IO;
using System.Net;

namespace MyRouter
{
    /// <summary>
    /// Transfer file form class
    /// </summary>
    public class TProgress : Form
    {
        /// <summary>
        /// Encodes the UTF-8 bytes as Base64 so that a file name containing colons or non-ASCII
        /// characters fits in the colon-separated ASCII header, for example "a.txt" becomes
        /// "YS50eHQ=".
        /// </summary>
        public static string EncodeTo64(string toEncode)
        {
            try
            {
                byte[] toEncodeAsBytes = ASCIIEncoding.UTF8.GetBytes(toEncode);
                return Convert.ToBase64String(toEncodeAsBytes);
            }
            catch (Exception ex)
            {
                Logger_Handdler.LogFile.WriteLog(Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString(), "TProgress:::EncodeTo64", ex.Message, ex.StackTrace);
                return string.Empty;
            }
        }

        public static string DecodeFrom64(string encodedData)
        {
            try
            {
                // Invalid Base64 is logged and returns an empty string; GetTargetPath then rejects
                // the empty name.
                byte[] encodedDataAsBytes = Convert.FromBase64String(encodedData);
                return ASCIIEncoding.UTF8.GetString(encodedDataAsBytes);
            }
            catch (Exception ex)
            {
                Logger_Handdler.LogFile.WriteLog(Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString(), "TProgress:::DecodeFrom64", ex.Message, ex.StackTrace);
                return string.Empty;
            }
        }
        private System.ComponentModel.IContainer components;
        private Label label1;
        private TextBox textBox1;
        private Label label2;
        private ProgressBar progressBar1;
        private Button button1;
        private Label ETALabel;
        /// <summary>
        /// One delegate field is reassigned before each Invoke call and is shared by whichever
        /// worker is running.
        /// </summary>
        private ThreadStart callback;
        /// <summary>
        /// Started when the transfer begins; its elapsed seconds feed the remaining-time estimate.
        /// </summary>
        private StopWatch ClientStopWatch = new StopWatch();
        /// <summary>
        /// Set by the Stop button so that the workers' catch blocks skip the error box.
        /// </summary>
        private bool stopped;

        #region Receiver and Sender data

        /// <summary>
        /// Transfer buffer of packetSize bytes; it is allocated inside the transfer loop setup and
        /// released when the transfer finishes.
        /// </summary>
        private byte[] data;

        // Receiver
        private bool isReceiving;
        private Socket client;
        string SavePath = null;

        // Sender
        private TcpClient clientSocket;
        private bool isSender;
        private string sendPath = null;

        #endregion

        #region Class constructor
        /// <summary>
        /// Number of bytes requested per socket Receive or file Read.
        /// </summary>
        int packetSize = 65928;

        /// <summary>
        /// Sets receiver form values and settings
        /// </summary>
        /// <param name="receiver">Indicates that this is a receiver</param>
        /// <param name="clientS">Client socket opened by the connect form</param>
        public TProgress(bool receiver, Socket clientS, string savePath)
        {
            try
            {
                InitializeComponent();
                client = clientS;
                // SavePath ends in a separator, and GetTargetPath appends another one before the
                // name; GetFullPath then normalizes the combined path.
                SavePath = savePath + Path.DirectorySeparatorChar;
                // The flag is set without reading receiver; TProgress_Load uses it to pick
                // HandleIncomingFile.
                this.isReceiving = true;
            }
            catch (Exception ex)
            {
                Logger_Handdler.LogFile.WriteLog(Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString(), "public TProgress(bool receiver, Socket clientS, string savePath):::TProgress", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Sets sender form values and settings
        /// </summary>
        /// <param name="sender">Indicates this is the sender and not the receiver</param>
        /// <param name="clientS">Client socket opened by the connect form</param>
        /// <param name="sendToIP">Contact IP address</param>
        /// <param name="sendFileName">Path to the file being sent</param>
        public TProgress(bool sender, TcpClient clientS, string sendToIP, string sendFileName)
        {
            try
            {
                InitializeComponent();
                clientSocket = clientS;
                this.isSender = true;
                // Path of the file that HandleOutgoingFile opens and streams.
                sendPath = sendFileName;
            }
            catch (Exception ex)
            {
                Logger_Handdler.LogFile.WriteLog(Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString(), "public TProgress(bool sender, TcpClient clientS, string sendToIP, string sendFileName):::TProgress", ex.Message, ex.StackTrace);
            }
        }
        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Disposes the designer container only when called from Dispose, not from a
                // finalizer.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed-size dialog and wires button1 and the Load event.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.textBox1 = new TextBox();
            this.label2 = new Label();
            this.progressBar1 = new ProgressBar();
            this.button1 = new Button();
            this.ETALabel = new Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "File name:";
            // 
            // textBox1
            // 
            this.textBox1.Enabled = false;
            this.textBox1.Location = new System.Drawing.Point(73, 6);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(265, 20);
            this.textBox1.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(51, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Progress:";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(73, 32);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(265, 23);
            this.progressBar1.TabIndex = 3;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(263, 64);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 6;
            this.button1.Text = "Stop";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // ETALabel
            // 
            this.ETALabel.AutoSize = true;
            this.ETALabel.Location = new System.Drawing.Point(12, 69);
            this.ETALabel.Name = "ETALabel";
            this.ETALabel.Size = new System.Drawing.Size(34, 13);
            this.ETALabel.TabIndex = 7;
            this.ETALabel.Text = "ETA: ";
            // 
            // TProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(352, 92);
            this.Controls.Add(this.ETALabel);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TProgress";
            this.Text = "Progress";
            this.Load += new EventHandler(this.TProgress_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Form events

        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                // Stop ends a running transfer: closing its socket ends the worker's next
                // Receive or Write, which then shows no error.
                this.stopped = true;
                // After a finished transfer the same button is labelled Close and runs this
                // handler; only the sockets that are still non-null get closed.
                this.Close();
                if (this.client != null) this.client.Close();
                if (this.clientSocket != null) this.clientSocket.Close();
            }
            catch (Exception ex)
            {
                Logger_Handdler.LogFile.WriteLog(Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString(), "button1_Click:::TProgress", ex.Message, ex.StackTrace);
            }
        }

        private void TProgress_Load(object sender, EventArgs e)
        {
            try
            {
                // Load runs after the window handle exists, so the worker's Invoke calls have a
                // target.
                if (this.isReceiving)
                {
                    // The new thread is a foreground thread by default, so while it is blocked on
                    // a socket it keeps the process alive.
                    new Thread(HandleIncomingFile).Start();
                }
                else if (this.isSender)
                {
                    new Thread(HandleOutgoingFile).Start();
                }
            }
            catch (Exception ex)
            {
                Logger_Handdler.LogFile.WriteLog(Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString(), "TProgress_Load:::TProgress", ex.Message, ex.StackTrace);
            }
        }

        #endregion
        #region Main Data Transfer

        // ** Main File Recieve IO Code **
        private void HandleIncomingFile()
        {
            try
            {
                callback = () => { this.Text = string.Format("Recieving from {0}", (client.RemoteEndPoint as IPEndPoint).Address.ToString()); };
                // Invoke blocks until the UI thread has run the delegate.
                this.Invoke(callback);
                ClientStopWatch.Start();
                client.Send(Encoding.ASCII.GetBytes("SEND_FILE_DATA")); //Request File Data
                byte[] recievebytes = new byte[512];
                // The header arrives through a single Receive into a 512-byte buffer; the unused
                // tail stays zero and ends up in the last split piece, while only pieces 1 to 3
                // are read.
                client.Receive(recievebytes);
                if (Encoding.ASCII.GetString(recievebytes).StartsWith("FILEDATA"))
                {
                    int realLength;
                    int fileSize;
                    string fileName;
                    string[] splitDat = Encoding.ASCII.GetString(recievebytes).Split(':');
                    // A size that does not parse as an int leaves fileSize at 0, so the loop is
                    // skipped and an empty file is written.
                    int.TryParse(splitDat[1], out fileSize);
                    int.TryParse(splitDat[2], out realLength);
                    fileName = DecodeFrom64(splitDat[3]);
                    // The path is checked before the file is created, so a rejected name throws
                    // before anything is written to disk.
                    string targetPath = GetTargetPath(fileName);
                    callback = new ThreadStart(() => {
                        this.textBox1.Text = fileName;
                        this.progressBar1.Maximum = fileSize;
                    });
                    this.Invoke(callback);
                    // Tells the sender to start streaming raw bytes.
                    client.Send(Encoding.ASCII.GetBytes("SEND_FILE"));
                    // FileMode.Create overwrites an existing file of the same name.
                    using (FileStream fstream = new FileStream(targetPath, FileMode.Create, FileAccess.Write))
                    {
                        int len = 0;
                        long sum = 0;
                        data = new byte[packetSize];
                        // The loop ends when the byte count reaches the size from the header, or
                        // with an error when the sender closes the connection before that.
                        // A single Receive may return fewer than packetSize bytes, so only len
                        // bytes are written each pass.
                        while (sum < fileSize)
                        {
                            len = client.Receive(data, 0, packetSize, SocketFlags.None);
                            if (len == 0)
                                throw new IOException("The connection was closed before the whole file arrived.");
                            // A chunk whose text is exactly CANCELLED is neither written nor
                            // counted toward sum.
                            if (Encoding.UTF8.GetString(data, 0, len) != "CANCELLED")
                            {
                                fstream.Write(data, 0, len);
                                sum += len;
                                // Percentage is rounded, so Val stays 0 only below about half a
                                // percent; for example, 65928 of 10,000,000 bytes gives 0.66,
                                // which rounds to 1.
                                int Val = Convert.ToInt32((sum * 100.0) / fileSize);
                                if (Val != 0)
                                {
                                    callback = new ThreadStart(() => {
                                        this.progressBar1.Value = (int)sum;
                                        // Remaining time is the elapsed seconds divided by the
                                        // bytes done, multiplied by the bytes still expected.
                                        TimeSpan ts = TimeSpan.FromSeconds((this.ClientStopWatch.GetElapsedTimeSecs() / this.progressBar1.Value) * (this.progressBar1.Maximum - this.progressBar1.Value));
                                        this.ETALabel.Text = "Time Remaining: " + String.Format("{0:D2}:{1:D2}:{2:D2}", (int)ts.TotalHours, ts.Minutes, ts.Seconds);
                                    });
                                    this.Invoke(callback);
                                }
                            }
                        }
                        fstream.Dispose();
                        data = null;
                    }
                    // Reports success to the sender, which waits for this word before showing
                    // Complete.
                    client.Send(Encoding.ASCII.GetBytes("COMPLETE"));
                    callback = new ThreadStart(() =>
                    {
                        this.ClientStopWatch.Stop();
                        this.ETALabel.Text = "Complete.";
                        this.button1.Text = "Close";
                        this.textBox1.Text = "Recieving Complete.";
                    });
                    this.Invoke(callback);
                    // Clearing the field leaves nothing for the Close button to close on the
                    // receiver side.
                    client = null;
                }
            }
            catch (Exception ex)
            {
                // The error is shown from the worker thread and then logged. The dialog stays
                // open. A transfer that the Stop button ended shows no error.
                if (!this.stopped)
                    MessageBox.Show(ex.Message + Environment.NewLine + Environment.NewLine + ex.StackTrace, "Unexpected error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger_Handdler.LogFile.WriteLog(Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString(), "HandleIncomingFile:::TProgress", ex.Message, ex.StackTrace);
            }
        }

        // Resolves the received file name inside the save folder
        private string GetTargetPath(string fileName)
        {
            // The base folder gets a trailing separator so that a sibling folder such as "in2"
            // cannot pass a prefix test against "in".
            string baseFolder = Path.GetFullPath(SavePath);
            if (!baseFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseFolder += Path.DirectorySeparatorChar;
            }
            string targetPath = Path.GetFullPath(SavePath + Path.DirectorySeparatorChar + fileName);
            // For example, with SavePath C:\in and name ..\x.txt the full path is C:\x.txt, which
            // fails the prefix test; an empty name resolves to the folder itself and fails the
            // length test. The comparison ignores case.
            if (!targetPath.StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase) || targetPath.Length == baseFolder.Length)
            {
                throw new IOException("Invalid file name: " + fileName);
            }
            return targetPath;
        }

        // ** Main File Send IO Code **
        private void HandleOutgoingFile()
        {
            try
            {
                FileInfo file = new FileInfo(this.sendPath);
                // This local variable hides the client field.
                Socket client = clientSocket.Client;
                NetworkStream clientStream = clientSocket.GetStream();
                callback = new ThreadStart(() => {
                    this.Text = string.Format("Transfering to {0}", (client.RemoteEndPoint as IPEndPoint).Address.ToString());
                    this.textBox1.Text = file.Name;
                    // Convert.ToInt32 throws for files larger than int.MaxValue bytes; Invoke
                    // passes that exception back to this thread's catch block.
                    this.progressBar1.Maximum = Convert.ToInt32(file.Length);
                });
                this.Invoke(callback);
                ClientStopWatch.Start();
                byte[] recieveData = new byte[50];
                String realName = EncodeTo64(file.Name);
                // Header layout is size, name length in characters, Base64 name, with a trailing
                // colon; for example, a 1200-byte a.txt gives FILEDATA:1200:5:YS50eHQ=:.
                byte[] sendData = Encoding.ASCII.GetBytes("FILEDATA:" + file.Length.ToString() + ":" + file.Name.Length.ToString() + ":" + realName + ":");
                clientStream.Write(sendData, 0, sendData.Length);
                // This is a prefix test, so any reply that begins with SEND_FILE lets the file be
                // sent.
                clientSocket.Client.Receive(recieveData);
                if (Encoding.ASCII.GetString(recieveData).StartsWith("SEND_FILE"))
                {
                    using (FileStream fstream = new FileStream(file.FullName, FileMode.Open, FileAccess.Read))
                    {
                        ThreadStart updateSend = null;
                        long filelen = fstream.Length;
                        long sum = 0;
                        int len = 0;
                        data = new byte[packetSize];
                        while (sum < filelen)
                        {
                            // Read returns fewer than packetSize bytes at the end of the file, and
                            // only len bytes are sent.
                            len = fstream.Read(data, 0, packetSize);
                            clientStream.Write(data, 0, len);
                            sum += len;
                            int Val = Convert.ToInt32(((sum * 100.0) / filelen));
                            if (Val != 0)
                            {
                                // The update delegate is created once and reused; it captures sum,
                                // so each Invoke shows the current count.
                                callback = updateSend ?? (updateSend = () =>
                                {
                                    this.progressBar1.Value = (int)sum;
                                    TimeSpan ts = TimeSpan.FromSeconds((this.ClientStopWatch.GetElapsedTimeSecs() / this.progressBar1.Value) * (this.progressBar1.Maximum - this.progressBar1.Value));
                                    this.ETALabel.Text = "Time Remaining: " + String.Format("{0:D2}:{1:D2}:{2:D2}", (int)ts.TotalHours, ts.Minutes, ts.Seconds);
                                });
                                this.Invoke(callback);
                            }
                        }
                        clientStream.Flush();
                        fstream.Dispose();
                        data = null;
                    }
                }
                // Waits for the receiver's final reply even when the SEND_FILE check failed and no
                // bytes were sent.
                clientSocket.Client.Receive(recieveData);
                if (Encoding.ASCII.GetString(recieveData).StartsWith("COMPLETE"))
                {
                    callback = new ThreadStart(() =>
                    {
                        ClientStopWatch.Stop();
                        ETALabel.Text = "Complete.";
                        button1.Text = "Close";
                        textBox1.Text = "Transfer Complete.";
                    });
                    this.Invoke(callback);
                    // Clears the local socket variable only; clientSocket stays set for the Close
                    // button.
                    client = null;
                }
            }
            catch (Exception ex)
            {
                // Same rule as the receiver: no box after Stop, and the error is always logged.
                if (!this.stopped)
                    MessageBox.Show(ex.Message + Environment.NewLine + Environment.NewLine + ex.StackTrace);
                Logger_Handdler.LogFile.WriteLog(Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString(), "HandleOutgoingFile:::TProgress", ex.Message, ex.StackTrace);
            }
        }
        #endregion

    }
}
