<%@ Application Inherits="ADPolices.Global" %>
