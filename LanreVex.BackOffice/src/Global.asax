<%@ Application Inherits="LanreVex.BackOffice.MvcApplication" Language="C#" %>
