<%@ Page Title="เปลี่ยนรหัสผ่าน" Language="C#" MasterPageFile="~/SiteLogin.Master" AutoEventWireup="true" CodeBehind="ChangePassword.aspx.cs" Inherits="EmployeeCheckIn.Account.ChangePassword" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>เปลี่ยนรหัสผ่าน</h2>
    <asp:ChangePassword ID="ChangeUserPassword" runat="server" EnableViewState="false" SuccessPageUrl="~/Account/ChangePasswordSuccess.aspx" OnChangedPassword="ChangeUserPassword_ChangedPassword"
        ChangePasswordTitleText="" PasswordLabelText="รหัสผ่านเดิม" NewPasswordLabelText="รหัสผ่านใหม่" ConfirmNewPasswordLabelText="ยืนยันรหัสผ่านใหม่"
        ChangePasswordButtonText="เปลี่ยนรหัสผ่าน" CancelButtonText="ยกเลิก" ConfirmPasswordCompareErrorMessage="รหัสผ่านใหม่และการยืนยันไม่ตรงกัน">
    </asp:ChangePassword>
</asp:Content>
