/*
 * Lists the router's UPnP static port mappings and reuses the inherited add form to edit or remove
 * them. After each change, a fresh UPnPNAT query rebuilds the list. Each row keeps its mapping
 * object in Tag. Selecting a row copies that mapping into the inherited fields, and Save replaces
 * it.
 */
using System;
using System.Windows.Forms;
using NATUPNPLib;

namespace MyRouter.Forms
{
    /// <summary>
    /// The router's current port mappings: pick one to edit it, or remove it.
    /// </summary>
    public class CurrentForwardedPorts : PortForwarding
    {
        public readonly ListView lstMappings = new ListView { Dock = DockStyle.Top, Height = 150, View = View.Details, FullRowSelect = true, MultiSelect = false };

        public CurrentForwardedPorts()
        {
            Text = "Forwarded ports";
            // The base constructor has already sized the form. It grows by the list height plus
            // 30, that is 150 + 30 = 180 pixels.
            Height += lstMappings.Height + 30;
            lstMappings.Columns.Add("Port", 50);
            lstMappings.Columns.Add("Protocol", 60);
            lstMappings.Columns.Add("Internal IP", 100);
            lstMappings.Columns.Add("Description", 100);
            lstMappings.SelectedIndexChanged += LstMappingsSelectedIndexChanged;
            // The base constructor subscribed the virtual BtnSaveClick, so a click reaches the
            // override below, which keeps the form open.
            btnSave.Text = "Save";
            Button btnRemove = new Button { Text = "Remove", Dock = DockStyle.Bottom };
            btnRemove.Click += BtnRemoveClick;
            Controls.Add(lstMappings);
            Controls.Add(btnRemove);
            RefreshMappings();
        }

        private void RefreshMappings()
        {
            lstMappings.Items.Clear();
            foreach (IStaticPortMapping mapping in new UPnPNAT().StaticPortMappingCollection)
            {
                ListViewItem item = new ListViewItem(new[] { mapping.ExternalPort.ToString(), mapping.Protocol, mapping.InternalClient, mapping.Description });
                item.Tag = mapping;
                lstMappings.Items.Add(item);
            }
        }

        private IStaticPortMapping SelectedMapping
        {
            // Null unless exactly one row is selected. With MultiSelect off, the only other case
            // is no selection.
            get { return lstMappings.SelectedItems.Count == 1 ? (IStaticPortMapping)lstMappings.SelectedItems[0].Tag : null; }
        }

        private void LstMappingsSelectedIndexChanged(object sender, EventArgs e)
        {
            IStaticPortMapping mapping = SelectedMapping;
            if (mapping == null)
                return;
            numPort.Value = mapping.ExternalPort;
            cmbProtocol.SelectedItem = mapping.Protocol;
            txtDescription.Text = mapping.Description;
            txtInternalIP.Text = mapping.InternalClient;
        }

        protected override void BtnSaveClick(object sender, EventArgs e)
        {
            IStaticPortMapping mapping = SelectedMapping;
            // Editing works as delete then add. The selected mapping is removed by its external
            // port and protocol, then a new one is added from the fields. Changing the port
            // therefore moves the mapping. With nothing selected, Save only adds.
            if (mapping != null)
                upnpHelper.DeleteMapNat(mapping.ExternalPort, mapping.Protocol);
            upnpHelper.AddMapping((ushort)numPort.Value, (string)cmbProtocol.SelectedItem, txtDescription.Text, txtInternalIP.Text);
            RefreshMappings();
        }

        private void BtnRemoveClick(object sender, EventArgs e)
        {
            IStaticPortMapping mapping = SelectedMapping;
            // The list is reloaded only when DeleteMapNat reports success.
            if (mapping != null && upnpHelper.DeleteMapNat(mapping.ExternalPort, mapping.Protocol))
                RefreshMappings();
        }
    }
}
