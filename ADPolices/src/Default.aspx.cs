/*
 * Lets the user move groups into the managed list under the policy chosen in the combo box, or
 * delete them from it, through Controller. After each change, the page shows the session message
 * and rebinds the groups list. Every load resets the message label and sets the own-group name
 * label.
 */
using System;
using System.Linq;
using Database;

namespace ADPolices
{
    public partial class Default : System.Web.UI.Page
    {
        private readonly Controller _controller = new Controller();

        protected void Page_Load(object sender, EventArgs e)
        {
			LabelOwnGName.Text = "Admin1";
            LabelMessage.Text = string.Empty;
        }

        protected void RadListBoxAdGroupsTransferred(object sender, Telerik.Web.UI.RadListBoxTransferredEventArgs e)
        {
            // The handler returns when the sender is the destination list, so only the other
            // list's raising of the event inserts groups.
            if (e.DestinationListBox == sender) return;
            // Each moved item becomes a new group named by its text, and the combo box value is
            // converted to the policy id.
            foreach (var group in e.Items.Select(item => new Group {Name = item.Text, GroupPoliceId = Convert.ToInt32(RadComboBoxPolice.SelectedValue) }))
                _controller.InsertGroup(group);
            LabelMessage.Text = Controller.Message;
            RadListBoxGroups.DataBind();
        }

        protected void RadListBoxGroupsDeleted(object sender, Telerik.Web.UI.RadListBoxEventArgs e)
        {
            // Item values must hold integer group ids, since only the id is used to find the row
            // to remove.
            foreach (var group in e.Items.Select(item => new Group {Id = Convert.ToInt32(item.Value) , Name = item.Text}))
                _controller.DeleteGroup(group);
            LabelMessage.Text = Controller.Message;
            RadListBoxGroups.DataBind();
        }
    }
}
