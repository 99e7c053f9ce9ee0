<%@ Page Title="Change Password" MasterPageFile="~/SiteMaster.master" Inherits="ADPolices.Account.ChangePasswordSuccess" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Change Password</h2>
    <p>Your password has been changed successfully.</p>
</asp:Content>
