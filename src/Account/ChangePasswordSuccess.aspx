<%@ Page Title="เปลี่ยนรหัสผ่าน" Language="C#" MasterPageFile="~/SiteLogin.Master" AutoEventWireup="true" CodeBehind="ChangePasswordSuccess.aspx.cs" Inherits="EmployeeCheckIn.Account.ChangePasswordSuccess" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>เปลี่ยนรหัสผ่าน</h2>
    <p>เปลี่ยนรหัสผ่านเรียบร้อยแล้ว</p>
</asp:Content>
