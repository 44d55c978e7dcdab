<%@ Application Inherits="TMS.Server.WebApiApplication" Language="C#" %>
