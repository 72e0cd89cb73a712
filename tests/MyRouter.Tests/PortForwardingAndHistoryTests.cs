/*
 * Checks two windows that list what another window wrote: port mappings saved through
 * PortForwarding and shown by CurrentForwardedPorts, and hosted network starts shown by
 * frmConnectionHistory. The port test clears all mappings first, so its Single and Empty checks
 * hold whatever earlier runs left behind.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MyRouter.Forms;
using MyRouter.Library.MyRouterHelper;
using Xunit;

namespace MyRouter.Tests
{
    public class PortForwardingAndHistoryTests : TempFolder
    {
        [Fact]
        public void MappingIsAddedListedEditedAndRemoved()
        {
            // Existing mappings are removed so that the listing below holds only the one added
            // here.
            new UpnpHelper().ClearMappings();
            using (var add = new PortForwarding())
            {
                Ui.Get<NumericUpDown>(add, "numPort").Value = 8080;
                Ui.Get<ComboBox>(add, "cmbProtocol").SelectedItem = "UDP";
                Ui.Get<TextBox>(add, "txtDescription").Text = "game";
                Ui.Get<TextBox>(add, "txtInternalIP").Text = "192.0.2.10";
                // Saving from the add window must create the mapping before that window is
                // disposed.
                Ui.Click(add, "BtnSaveClick");
            }

            using (var view = new CurrentForwardedPorts())
            {
                view.Show();
                ListViewItem mapping = view.lstMappings.Items.Cast<ListViewItem>().Single();
                // The columns come in this order: port, protocol, internal address, description.
                Assert.Equal(new[] { "8080", "UDP", "192.0.2.10", "game" }, mapping.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));

                mapping.Selected = true;
                // With the row selected, Save in the list window changes that mapping's port
                // instead of adding a second one.
                Ui.Get<NumericUpDown>(view, "numPort").Value = 8081;
                Ui.Click(view, "BtnSaveClick");
                Assert.Equal("8081", view.lstMappings.Items.Cast<ListViewItem>().Single().Text);

                view.lstMappings.Items[0].Selected = true;
                // Removing the selected mapping must leave the list empty.
                Ui.Click(view, "BtnRemoveClick");
                Assert.Empty(view.lstMappings.Items);
            }
        }

        [Fact]
        public void EachHostedNetworkStartIsListedInTheHistory()
        {
            using (var form = Ui.NewMainForm())
            {
                Ui.Get<TextBox>(form, "txtWiFiName").Text = "HistoryWiFi";
                Ui.Get<TextBox>(form, "txtPassword").Text = "password1";
                // The selected connection is read before connecting, so it can be matched against
                // the history's network card column.
                string connection = (string)Ui.Get<ComboBox>(form, "cmbInternetName").SelectedItem;
                Ui.Click(form, "BtnConnectClick");
                // One connect and disconnect must produce exactly one history row.
                Ui.Click(form, "BtnDisconeectClick");

                using (var history = new frmConnectionHistory())
                {
                    // The history grid is bound to a DataTable, and its rows are read from there.
                    DataRow row = ((DataTable)history.dgvHistory.DataSource).Rows.Cast<DataRow>().Single();
                    Assert.Equal("HistoryWiFi", row["History_WiFiName"]);
                    Assert.Equal(connection, row["History_NetworkCard"]);
                }
            }
        }
    }
}
