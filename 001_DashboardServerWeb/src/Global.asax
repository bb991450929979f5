<%@ Application Codebehind="Global.asax.cs" Inherits="DashboardServer.Web.Global" Language="C#" %>
