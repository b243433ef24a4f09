<%@ Page Title="เพิ่มผู้ดูแล" Language="C#" MasterPageFile="~/SiteLogin.Master" AutoEventWireup="true" CodeBehind="CreateAdmin.aspx.cs" Inherits="EmployeeCheckIn.CreateAdmin" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="เพิ่มผู้ดูแล"></asp:Label></h2>
    <asp:HiddenField ID="hdf_AdminID" runat="server" />
    ชื่อผู้ใช้ <asp:TextBox ID="txtUserName" runat="server"></asp:TextBox>
    <asp:Label ID="lbWarnAddmin" runat="server" Text="กรุณากรอกชื่อผู้ใช้" ForeColor="Red" Visible="false"></asp:Label>
    <asp:Label ID="lbWarnUser" runat="server" Text="ชื่อผู้ใช้นี้มีอยู่แล้ว" ForeColor="Red" Visible="false"></asp:Label><br />
    รหัสผ่าน <asp:TextBox ID="txtPassWord" runat="server" TextMode="Password"></asp:TextBox>
    <asp:Label ID="lbWarnNumPass" runat="server" Text="รหัสผ่านต้องมีอย่างน้อย 8 ตัวอักษร" ForeColor="Red" Visible="false"></asp:Label><br />
    ยืนยันรหัสผ่าน <asp:TextBox ID="txtConfirmPass" runat="server" TextMode="Password"></asp:TextBox>
    <asp:Label ID="lbConfirmPass" runat="server" Text="รหัสผ่านไม่ตรงกัน" ForeColor="Red" Visible="false"></asp:Label><br />
    คำนำหน้า <asp:RadioButtonList ID="rblTitleAdmin" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
        <asp:ListItem Value="1" Selected="True">นาย</asp:ListItem>
        <asp:ListItem Value="2">นาง</asp:ListItem>
        <asp:ListItem Value="3">นางสาว</asp:ListItem>
    </asp:RadioButtonList><br />
    ชื่อ <asp:TextBox ID="txtFirstName" runat="server"></asp:TextBox>
    <asp:Label ID="lbWarnName" runat="server" Text="กรุณากรอกชื่อ" ForeColor="Red" Visible="false"></asp:Label><br />
    นามสกุล <asp:TextBox ID="txtLastname" runat="server"></asp:TextBox>
    <asp:Label ID="lbWarnlsn" runat="server" Text="กรุณากรอกนามสกุล" ForeColor="Red" Visible="false"></asp:Label><br />
    เบอร์โทรศัพท์ <asp:TextBox ID="txtPhone" runat="server"></asp:TextBox>
    <asp:Label ID="lbConPhone" runat="server" Text="กรุณากรอกเบอร์โทรศัพท์เป็นตัวเลข" ForeColor="Red" Visible="false"></asp:Label><br />
    สถานะ <asp:DropDownList ID="ddlAdminStatus" runat="server" DataSourceID="LinqAdminStatus" DataTextField="ADMIN_STATUS_NAME" DataValueField="ADMIN_STATUS_ID"></asp:DropDownList>
    <asp:LinqDataSource ID="LinqAdminStatus" runat="server" ContextTypeName="EmployeeCheckIn.linqAdminStatusDataContext" TableName="TBL_ADMIN_STATUS"></asp:LinqDataSource><br />
    <asp:Button ID="btCreatAddminOK" runat="server" Text="บันทึก" OnClick="btCreatAddminOK_Click" />
    <asp:Button ID="Button3" runat="server" Text="ล้าง" OnClick="Button3_Click" />
    <asp:Button ID="Button2" runat="server" Text="กลับรายชื่อผู้ดูแล" OnClick="Button2_Click" />
</asp:Content>
