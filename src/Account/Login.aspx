<%@ Page Title="เข้าสู่ระบบ" Language="C#" MasterPageFile="~/SiteLogin.Master" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="EmployeeCheckIn.Account.Login" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>เข้าสู่ระบบสมาชิก</h2>
    <p>ยังไม่มีบัญชี? <asp:HyperLink ID="RegisterHyperLink" runat="server" EnableViewState="false">สมัครสมาชิก</asp:HyperLink></p>
    <asp:Login runat="server" EnableViewState="false" TitleText="" UserNameLabelText="ชื่อผู้ใช้" PasswordLabelText="รหัสผ่าน"
        RememberMeText="จดจำการเข้าสู่ระบบ" LoginButtonText="เข้าสู่ระบบ" FailureText="ชื่อผู้ใช้หรือรหัสผ่านไม่ถูกต้อง"
        UserNameRequiredErrorMessage="กรุณากรอกชื่อผู้ใช้" PasswordRequiredErrorMessage="กรุณากรอกรหัสผ่าน">
    </asp:Login>
</asp:Content>
