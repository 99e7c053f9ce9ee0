// Stand-in for Telerik UI for ASP.NET AJAX (not served): the smallest working controls that the site's pages use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public class RadScriptManager : ScriptManager
    {
    }

    /// <summary>
    /// An empty Control with no AJAX settings, so unlike Telerik's manager it makes no part of the
    /// page update through AJAX.
    /// </summary>
    public class RadAjaxManager : Control
    {
    }

    public class RadWindowManager : Control
    {
    }

    /// <summary>
    /// A plain DropDownList, without the typing, filtering and load-on-demand of Telerik's combo
    /// box.
    /// </summary>
    public class RadComboBox : DropDownList
    {
    }

    /// <summary>
    /// Only Text and NavigateUrl; Telerik's menu items also hold child items, so this menu renders
    /// one flat row of links.
    /// </summary>
    public class RadMenuItem
    {
        public string Text { get; set; }
        public string NavigateUrl { get; set; }
    }

    /// <summary>
    /// Renders its items as links.
    /// </summary>
    public class RadMenu : WebControl
    {
        private readonly List<RadMenuItem> _items = new List<RadMenuItem>();

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public List<RadMenuItem> Items
        {
            get { return _items; }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            foreach (var item in _items)
                writer.Write("<a href=\"{0}\">{1}</a> ", ResolveUrl(item.NavigateUrl), HttpUtility.HtmlEncode(item.Text));
        }
    }

    public class RadListBoxEventArgs : EventArgs
    {
        public IList<ListItem> Items { get; set; }
    }

    public class RadListBoxTransferredEventArgs : RadListBoxEventArgs
    {
        public RadListBox SourceListBox { get; set; }
        public RadListBox DestinationListBox { get; set; }
    }

    /// <summary>
    /// A list box whose buttons post back to move its selected items to the list named by TransferToID
    /// ("To"), that list's selected items back into it ("From"), or to delete its selected items ("Delete").
    /// </summary>
    public class RadListBox : ListBox, IPostBackEventHandler
    {
        public bool AllowTransfer { get; set; }
        public bool AllowDelete { get; set; }
        public string TransferToID { get; set; }
        public event EventHandler<RadListBoxTransferredEventArgs> Transferred;
        public event EventHandler<RadListBoxEventArgs> Deleted;

        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
            if (AllowTransfer)
            {
                RenderButton(writer, "To", "&gt;");
                RenderButton(writer, "From", "&lt;");
            }
            if (AllowDelete) RenderButton(writer, "Delete", "Delete");
        }

        private void RenderButton(HtmlTextWriter writer, string argument, string text)
        {
            writer.Write("<input type=\"button\" value=\"{0}\" onclick=\"{1}\" />", text, Page.ClientScript.GetPostBackEventReference(this, argument, true));
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            if (eventArgument == "Delete")
            {
                var deleted = Take(this);
                if (Deleted != null) Deleted(this, new RadListBoxEventArgs {Items = deleted});
                return;
            }
            var other = (RadListBox) NamingContainer.FindControl(TransferToID);
            var source = eventArgument == "To" ? this : other;
            var destination = source == this ? other : this;
            var moved = Take(source);
            foreach (var item in moved) destination.Items.Add(item);
            if (Transferred != null)
                Transferred(this, new RadListBoxTransferredEventArgs {Items = moved, SourceListBox = source, DestinationListBox = destination});
        }

        private static IList<ListItem> Take(ListBox listBox)
        {
            var selected = listBox.Items.Cast<ListItem>().Where(item => item.Selected).ToList();
            foreach (var item in selected) listBox.Items.Remove(item);
            return selected;
        }
    }
}
