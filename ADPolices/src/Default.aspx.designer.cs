namespace ADPolices
{
    public partial class Default
    {
        protected global::Telerik.Web.UI.RadAjaxManager RadAjaxManager1;
        protected global::Telerik.Web.UI.RadListBox RadListBoxADGroups;
        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource1;
        protected global::Telerik.Web.UI.RadListBox RadListBoxGroups;
        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource2;
        protected global::System.Web.UI.WebControls.Label LabelOwnGName;
        protected global::Telerik.Web.UI.RadComboBox RadComboBoxPolice;
        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource3;
        protected global::System.Web.UI.WebControls.Label LabelMessage;
        protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;
    }
}
