<%@ Page Title="แก้ไขข้อมูลผู้ดูแล" Language="C#" MasterPageFile="~/SiteLogin.Master" AutoEventWireup="true" CodeBehind="EditAdmin.aspx.cs" Inherits="EmployeeCheckIn.EditAdmin" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>แก้ไขข้อมูลส่วนตัว</h2>
    ชื่อผู้ใช้ <asp:TextBox ID="txtUserName" runat="server"></asp:TextBox>
    <asp:Label ID="Label1" runat="server" Text="กรุณากรอกชื่อผู้ใช้" ForeColor="Red" Visible="false"></asp:Label>
    <asp:Label ID="lbWarnHaveUser" runat="server" Text="ชื่อผู้ใช้นี้มีอยู่แล้ว" ForeColor="Red" Visible="false"></asp:Label><br />
    ชื่อ <asp:TextBox ID="txtAdminName" runat="server"></asp:TextBox>
    <asp:Label ID="lbWarnAdminName" runat="server" Text="กรุณากรอกชื่อ" ForeColor="Red" Visible="false"></asp:Label><br />
    นามสกุล <asp:TextBox ID="txtAdminLastName" runat="server"></asp:TextBox>
    <asp:Label ID="lbWarnlsn" runat="server" Text="กรุณากรอกนามสกุล" ForeColor="Red" Visible="false"></asp:Label><br />
    เบอร์โทรศัพท์ <asp:TextBox ID="txtPhone" runat="server"></asp:TextBox>
    <asp:Label ID="lbWarnPhone" runat="server" Text="กรุณากรอกเบอร์โทรศัพท์เป็นตัวเลข" ForeColor="Red" Visible="false"></asp:Label><br />
    <asp:Button ID="btChangeName" runat="server" Text="บันทึก" OnClick="btChangeName_Click" />
    <asp:Button ID="Button4" runat="server" Text="ยกเลิก" OnClick="Button4_Click" />
    <h2>เปลี่ยนรหัสผ่าน</h2>
    รหัสผ่านเดิม <asp:TextBox ID="txtOldPass" runat="server" TextMode="Password"></asp:TextBox>
    <asp:Label ID="lbWrnOldpass" runat="server" Text="รหัสผ่านเดิมไม่ถูกต้อง" ForeColor="Red" Visible="false"></asp:Label><br />
    รหัสผ่านใหม่ <asp:TextBox ID="txtNewpass" runat="server" TextMode="Password"></asp:TextBox>
    <asp:Label ID="lbWarnNum" runat="server" Text="รหัสผ่านต้องมีอย่างน้อย 8 ตัวอักษร" ForeColor="Red" Visible="false"></asp:Label><br />
    ยืนยันรหัสผ่านใหม่ <asp:TextBox ID="txtComfirmPass" runat="server" TextMode="Password"></asp:TextBox>
    <asp:Label ID="lbWrnNewpass" runat="server" Text="รหัสผ่านใหม่ไม่ตรงกัน" ForeColor="Red" Visible="false"></asp:Label><br />
    <asp:Button ID="btsumitChange" runat="server" Text="เปลี่ยนรหัสผ่าน" OnClick="btsumitChange_Click" />
    <asp:Button ID="Button2" runat="server" Text="ล้าง" OnClick="Button2_Click" />
    <asp:Button ID="Button5" runat="server" Text="กลับเมนู" OnClick="Button5_Click" />
</asp:Content>
