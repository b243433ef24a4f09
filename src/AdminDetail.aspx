<%@ Page Title="รายละเอียดผู้ดูแล" Language="C#" MasterPageFile="~/SiteLogin.Master" AutoEventWireup="true" CodeBehind="AdminDetail.aspx.cs" Inherits="EmployeeCheckIn.AdminDetail" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>รายละเอียดผู้ดูแล</h2>
    ชื่อผู้ใช้ <asp:Label ID="lbUserName" runat="server"></asp:Label><br />
    คำนำหน้า <asp:Label ID="lbTitle" runat="server"></asp:Label><br />
    ชื่อ <asp:Label ID="lbName" runat="server"></asp:Label><br />
    นามสกุล <asp:Label ID="lbLastname" runat="server"></asp:Label><br />
    เบอร์โทรศัพท์ <asp:Label ID="lbPhone" runat="server"></asp:Label><br />
    สถานะ <asp:Label ID="lbStatus" runat="server"></asp:Label><br />
    <a href="ListAdmin.aspx">กลับรายชื่อผู้ดูแล</a>
</asp:Content>
