<%@ Application Codebehind="Global.asax.cs" Inherits="EmployeeCheckIn.Global" Language="C#" %>
