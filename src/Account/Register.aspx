<%@ Page Title="สมัครสมาชิก" Language="C#" MasterPageFile="~/SiteLogin.Master" AutoEventWireup="true" CodeBehind="Register.aspx.cs" Inherits="EmployeeCheckIn.Account.Register" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>สมัครสมาชิก</h2>
    <asp:CreateUserWizard ID="RegisterUser" runat="server" EnableViewState="false" LoginCreatedUser="false" OnCreatedUser="RegisterUser_CreatedUser"
        UserNameLabelText="ชื่อผู้ใช้" PasswordLabelText="รหัสผ่าน" ConfirmPasswordLabelText="ยืนยันรหัสผ่าน" EmailLabelText="อีเมล"
        QuestionLabelText="คำถามลับ" AnswerLabelText="คำตอบ" CreateUserButtonText="สมัครสมาชิก"
        ConfirmPasswordCompareErrorMessage="รหัสผ่านและการยืนยันรหัสผ่านไม่ตรงกัน" DuplicateUserNameErrorMessage="ชื่อผู้ใช้นี้มีอยู่แล้ว">
        <WizardSteps>
            <asp:CreateUserWizardStep ID="RegisterUserWizardStep" runat="server" Title="สร้างบัญชีใหม่">
            </asp:CreateUserWizardStep>
        </WizardSteps>
    </asp:CreateUserWizard>
</asp:Content>
