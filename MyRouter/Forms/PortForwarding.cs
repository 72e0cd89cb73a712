/*
 * A form that adds one UPnP port mapping through UpnpHelper from four fields. The fields, button
 * and helper are protected so that a derived form can reuse the layout and override BtnSaveClick.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MyRouter.Library.MyRouterHelper;

namespace MyRouter.Forms
{
    /// <summary>
    /// Adds a port mapping on the router (UPnP): port, protocol, description and internal IP; an
    /// empty IP takes this machine's address.
    /// </summary>
    public class PortForwarding : Form
    {
        /// <summary>
        /// The range 1 to 65535 keeps the cast to ushort in BtnSaveClick within range.
        /// </summary>
        protected readonly NumericUpDown numPort = new NumericUpDown { Minimum = 1, Maximum = 65535, Value = 80, Width = 200 };
        protected readonly ComboBox cmbProtocol = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
        protected readonly TextBox txtDescription = new TextBox { Width = 200 };
        protected readonly TextBox txtInternalIP = new TextBox { Width = 200 };
        protected readonly Button btnSave = new Button { Text = "Add" };
        protected readonly UpnpHelper upnpHelper = new UpnpHelper();

        public PortForwarding()
        {
            Text = "Add port forwarding";
            ClientSize = new Size(240, 260);
            StartPosition = FormStartPosition.CenterParent;
            cmbProtocol.Items.AddRange(new object[] { "TCP", "UDP" });
            cmbProtocol.SelectedIndex = 0;
            // The field starts filled with the address HelpClass reports for this machine.
            txtInternalIP.Text = HelpClass.GetLocalIPAddress();
            btnSave.Click += BtnSaveClick;
            // The top-down flow stacks each label above its input, in the order they are added.
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(10) };
            panel.Controls.AddRange(new Control[]
            {
                new Label { Text = "Port:", AutoSize = true }, numPort,
                new Label { Text = "Protocol:", AutoSize = true }, cmbProtocol,
                new Label { Text = "Description:", AutoSize = true }, txtDescription,
                new Label { Text = "Internal IP address:", AutoSize = true }, txtInternalIP, btnSave
            });
            Controls.Add(panel);
        }

        protected virtual void BtnSaveClick(object sender, EventArgs e)
        {
            // An empty IP text is passed as null. The form closes right after the call.
            upnpHelper.AddMapping((ushort)numPort.Value, (string)cmbProtocol.SelectedItem, txtDescription.Text,
                string.IsNullOrEmpty(txtInternalIP.Text) ? null : txtInternalIP.Text);
            Close();
        }
    }
}
