/*
 * Edits the settings held in SettingsClassEntity: three switches, the language, and the user's
 * name and e-mail. The constructor copies the current values into the controls. Save writes all of
 * them through SettingsClass.UpdateXMLFile. Only on success does it re-read the settings with
 * GetXMLFileSettings and close the dialog with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MyRouter
{
    /// <summary>
    /// The settings of the encrypted settings file (SettingsClassEntity), saved with
    /// SettingsClass.UpdateXMLFile. The language is used from the next start on.
    /// </summary>
    public class FrmMainSettings : Form
    {
        private readonly CheckBox _chkEnableLogging = new CheckBox { Text = "Write a log file", AutoSize = true };
        private readonly CheckBox _chkAutoCheckUpdate = new CheckBox { Text = "Check for updates at start", AutoSize = true };
        private readonly CheckBox _chkStartWithWindows = new CheckBox { Text = "Start with Windows", AutoSize = true };
        private readonly ComboBox _cmbLanguage = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
        private readonly TextBox _txtFullName = new TextBox { Width = 200 };
        private readonly TextBox _txtEmailAddress = new TextBox { Width = 200 };

        public FrmMainSettings()
        {
            Text = "MyRouter settings";
            ClientSize = new Size(260, 300);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            _cmbLanguage.Items.AddRange(new object[] { "en", "de", "fr", "es", "ar" });
            // A stored language outside the five listed is appended so the drop-down list can
            // still select it. For example, a stored "it" gives en, de, fr, es, ar, it, with "it"
            // selected. Without this, the drop-down list would show no selection.
            if (!_cmbLanguage.Items.Contains(SettingsClassEntity.Language))
                _cmbLanguage.Items.Add(SettingsClassEntity.Language);
            _chkEnableLogging.Checked = SettingsClassEntity.EnableLoggingFile;
            _chkAutoCheckUpdate.Checked = SettingsClassEntity.AutoCheckUpdate;
            _chkStartWithWindows.Checked = SettingsClassEntity.EnableWindowsService;
            _cmbLanguage.SelectedItem = SettingsClassEntity.Language;
            _txtFullName.Text = SettingsClassEntity.UserFullName;
            _txtEmailAddress.Text = SettingsClassEntity.UserEmailAddress;

            Button btnSave = new Button { Text = "Save" };
            btnSave.Click += BtnSaveClick;
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(10) };
            panel.Controls.AddRange(new Control[]
            {
                _chkEnableLogging, _chkAutoCheckUpdate, _chkStartWithWindows,
                new Label { Text = "Language:", AutoSize = true }, _cmbLanguage,
                new Label { Text = "Full name:", AutoSize = true }, _txtFullName,
                new Label { Text = "E-mail address:", AutoSize = true }, _txtEmailAddress, btnSave
            });
            Controls.Add(panel);
            // Pressing Enter triggers Save.
            AcceptButton = btnSave;
        }

        private void BtnSaveClick(object sender, EventArgs e)
        {
            // The logging switch goes in as a bool, and the other two as "True" or "False"
            // strings. Only a return value of 1 counts as saved.
            if (SettingsClass.UpdateXMLFile(_chkEnableLogging.Checked, _chkAutoCheckUpdate.Checked.ToString(), _chkStartWithWindows.Checked.ToString(),
                    (string)_cmbLanguage.SelectedItem, _txtFullName.Text, _txtEmailAddress.Text) == 1)
            {
                // Setting DialogResult closes the modal dialog. On failure, the dialog stays open
                // with the entered values.
                SettingsClass.GetXMLFileSettings();
                DialogResult = DialogResult.OK;
            }
            else
                MessageBox.Show(this, "The settings could not be saved.", "MyRouter", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
