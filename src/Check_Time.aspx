<%@ Page Title="ลงเวลา" Language="C#" MasterPageFile="~/SiteLogin.Master" AutoEventWireup="true" CodeBehind="Check_Time.aspx.cs" Inherits="EmployeeCheckIn.Check_timeEmp" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>ลงเวลาเข้า-ออกงาน</h2>
    เวลาเริ่มงาน <asp:TextBox ID="TextBox_startJob" runat="server" ReadOnly="true" Width="220px"></asp:TextBox><br />
    รหัสพนักงาน (EMP_ID) <asp:TextBox ID="TextBox_ID" runat="server"></asp:TextBox><br />
    วันเวลาเข้างาน (yyyy-MM-dd HH:mm) <asp:TextBox ID="TextBox_Go" runat="server"></asp:TextBox><br />
    วันเวลาออกงาน (yyyy-MM-dd HH:mm, เว้นว่างเมื่อลงเวลาเข้า) <asp:TextBox ID="TextBox_checkout" runat="server"></asp:TextBox><br />
    <asp:Button ID="Button_click" runat="server" Text="บันทึก" OnClick="Button_click_Click" />
    <asp:Button ID="bt_mainmenu_Check" runat="server" Text="เมนูหลัก" OnClientClick="location.href='MenuAdmin.aspx'; return false;" />
</asp:Content>
