<%@ Page Title="Log In" MasterPageFile="~/SiteMaster.master" Inherits="ADPolices.Account.Login" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Log In</h2>
    <p>Please enter your user name and password. <asp:HyperLink ID="RegisterHyperLink" runat="server">Register</asp:HyperLink> if you don't have an account.</p>
    <asp:Login ID="LoginUser" runat="server" />
</asp:Content>
