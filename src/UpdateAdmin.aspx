<%@ Page Title="แก้ไขผู้ดูแล" Language="C#" MasterPageFile="~/SiteLogin.Master" AutoEventWireup="true" CodeBehind="UpdateAdmin.aspx.cs" Inherits="EmployeeCheckIn.UpdateAdmin" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>แก้ไขข้อมูลผู้ดูแล</h2>
    ชื่อผู้ใช้ <asp:TextBox ID="txtUserName" runat="server"></asp:TextBox>
    <asp:Label ID="lbWarnUser" runat="server" Text="กรุณากรอกชื่อผู้ใช้" ForeColor="Red" Visible="false"></asp:Label>
    <asp:Label ID="lbWarnHaveUser" runat="server" Text="ชื่อผู้ใช้นี้มีอยู่แล้ว" ForeColor="Red" Visible="false"></asp:Label><br />
    คำนำหน้า <asp:RadioButtonList ID="rblTitleAdmin" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
        <asp:ListItem Value="1">นาย</asp:ListItem>
        <asp:ListItem Value="2">นาง</asp:ListItem>
        <asp:ListItem Value="3">นางสาว</asp:ListItem>
    </asp:RadioButtonList><br />
    ชื่อ <asp:TextBox ID="txtName" runat="server"></asp:TextBox>
    <asp:Label ID="lbWarnNAme" runat="server" Text="กรุณากรอกชื่อ" ForeColor="Red" Visible="false"></asp:Label><br />
    นามสกุล <asp:TextBox ID="txtLastname" runat="server"></asp:TextBox>
    <asp:Label ID="lbWarnlsn" runat="server" Text="กรุณากรอกนามสกุล" ForeColor="Red" Visible="false"></asp:Label><br />
    เบอร์โทรศัพท์ <asp:TextBox ID="txtPhone" runat="server"></asp:TextBox>
    <asp:Label ID="lbWarnPhone" runat="server" Text="กรุณากรอกเบอร์โทรศัพท์เป็นตัวเลข" ForeColor="Red" Visible="false"></asp:Label><br />
    วันที่ลงทะเบียน <asp:TextBox ID="txtDateRegis" runat="server" ReadOnly="true"></asp:TextBox><br />
    สถานะ <asp:DropDownList ID="ddlAdminStatus" runat="server" DataSourceID="LinqstatusUp" DataTextField="ADMIN_STATUS_NAME" DataValueField="ADMIN_STATUS_ID"></asp:DropDownList>
    <asp:LinqDataSource ID="LinqstatusUp" runat="server" ContextTypeName="EmployeeCheckIn.linqAdminStatusDataContext" TableName="TBL_ADMIN_STATUS"></asp:LinqDataSource><br />
    <asp:Button ID="btSumit" runat="server" Text="บันทึก" OnClick="btSumit_Click" />
    <asp:Button ID="Button1" runat="server" Text="ยกเลิก" OnClick="Button1_Click" />
    <asp:Button ID="Button2" runat="server" Text="กลับรายชื่อผู้ดูแล" OnClick="Button2_Click" />
</asp:Content>
