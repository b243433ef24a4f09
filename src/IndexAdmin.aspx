<%@ Page Title="ข้อมูลผู้ดูแล" Language="C#" MasterPageFile="~/SiteLogin.Master" AutoEventWireup="true" CodeBehind="IndexAdmin.aspx.cs" Inherits="EmployeeCheckIn.IndexAdmin" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>ข้อมูลผู้ดูแล</h2>
    ชื่อผู้ใช้ <asp:Label ID="lbUserName" runat="server" Visible="false"></asp:Label><br />
    คำนำหน้า <asp:Label ID="lbTitle" runat="server" Visible="false"></asp:Label><br />
    ชื่อ <asp:Label ID="lbName" runat="server" Visible="false"></asp:Label><br />
    นามสกุล <asp:Label ID="lbLastname" runat="server" Visible="false"></asp:Label><br />
    เบอร์โทรศัพท์ <asp:Label ID="lbPhone" runat="server" Visible="false"></asp:Label><br />
    สถานะ <asp:Label ID="lbStatus" runat="server" Visible="false"></asp:Label><br />
    <asp:Button ID="btEdit" runat="server" Text="แก้ไขข้อมูลส่วนตัว" OnClick="btEdit_Click" />
    <asp:LinkButton ID="lkbListAdmin" runat="server" OnClick="lkbListAdmin_Click">รายชื่อผู้ดูแล</asp:LinkButton>
</asp:Content>
