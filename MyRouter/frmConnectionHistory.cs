/*
 * Shows the hosted-network history from the database in a read-only grid. The data is loaded once,
 * in the constructor, from the TB_MyRouterHistory table of the data set that DBDatabaseHelper
 * returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DBConnecter;
using Logger_Handdler;

namespace MyRouter
{
    /// <summary>
    /// The hosted networks started on this machine (SSID, shared connection, start time).
    /// </summary>
    public class frmConnectionHistory : Form
    {
        public readonly DataGridView dgvHistory = new DataGridView
        {
            Dock = DockStyle.Fill,
            ReadOnly = true,
            AllowUserToAddRows = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };

        public frmConnectionHistory()
        {
            Text = "Connection history";
            ClientSize = new Size(520, 300);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(dgvHistory);
            try
            {
                // A missing table gives a null DataSource and an empty grid. An exception is
                // logged, and the form still opens empty.
                dgvHistory.DataSource = new DBDatabaseHelper().GetAllRecordes().Tables["TB_MyRouterHistory"];
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "frmConnectionHistory:::frmConnectionHistory", ex.Message, ex.StackTrace);
            }
        }
    }
}
