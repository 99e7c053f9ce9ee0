<%@ Page Title="AD Polices" MasterPageFile="~/SiteMaster.master" Inherits="ADPolices.Default" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
    <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
    <p>Own group: <asp:Label ID="LabelOwnGName" runat="server" /></p>
    <p>Policy: <telerik:RadComboBox ID="RadComboBoxPolice" runat="server" DataSourceID="ObjectDataSource3" DataTextField="Name" DataValueField="Id" AutoPostBack="true" /></p>
    <telerik:RadListBox ID="RadListBoxADGroups" runat="server" DataSourceID="ObjectDataSource1" DataTextField="Name" SelectionMode="Multiple"
        AllowTransfer="true" TransferToID="RadListBoxGroups" OnTransferred="RadListBoxAdGroupsTransferred" />
    <telerik:RadListBox ID="RadListBoxGroups" runat="server" DataSourceID="ObjectDataSource2" DataTextField="Name" DataValueField="Id" SelectionMode="Multiple"
        AllowDelete="true" OnDeleted="RadListBoxGroupsDeleted" />
    <p><asp:Label ID="LabelMessage" runat="server" /></p>
    <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="ADPolices.AdGroup" SelectMethod="SelectAdGroups" />
    <asp:ObjectDataSource ID="ObjectDataSource2" runat="server" TypeName="ADPolices.Controller" SelectMethod="SelectFilteredGroups">
        <SelectParameters>
            <asp:ControlParameter Name="politicId" ControlID="RadComboBoxPolice" PropertyName="SelectedValue" Type="Int32" DefaultValue="0" />
            <asp:ControlParameter Name="ownGName" ControlID="LabelOwnGName" PropertyName="Text" Type="String" />
        </SelectParameters>
    </asp:ObjectDataSource>
    <asp:ObjectDataSource ID="ObjectDataSource3" runat="server" TypeName="ADPolices.Controller" SelectMethod="SelectGroupPolices" />
</asp:Content>
