<%@ Page Title="เมนูผู้ดูแล" Language="C#" MasterPageFile="~/SiteLogin.Master" AutoEventWireup="true" CodeBehind="MenuAdmin.aspx.cs" Inherits="EmployeeCheckIn.MenuAdmin" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>เมนูผู้ดูแล</h2>
    ผู้ใช้ <asp:Label ID="Label1" runat="server"></asp:Label><br />
    <asp:Label ID="lbTitle" runat="server" Visible="false"></asp:Label>
    <asp:Label ID="lbName" runat="server" Visible="false"></asp:Label>
    <asp:Label ID="lbLastname" runat="server" Visible="false"></asp:Label><br />
    สถานะ <asp:Label ID="lbStatus" runat="server" Visible="false"></asp:Label><br />
    <asp:Button ID="btEdit" runat="server" Text="แก้ไขข้อมูลส่วนตัว" OnClick="btEdit_Click" />
    <asp:LinkButton ID="lkbListAdmin" runat="server" OnClick="lkbListAdmin_Click">รายชื่อผู้ดูแล</asp:LinkButton>
</asp:Content>
