<%@ Page Title="เพิ่มเวลาเข้างาน" Language="C#" MasterPageFile="~/SiteLogin.Master" AutoEventWireup="true" CodeBehind="ShowAddtime.aspx.cs" Inherits="EmployeeCheckIn.ShowAddtime" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="เพิ่มเวลาเข้างาน"></asp:Label></h2>
    <asp:Label ID="Label6" runat="server" Text="รหัสพนักงาน"></asp:Label>
    <asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" DataSourceID="LinqDataSource1" DataTextField="EMP_CODE" DataValueField="EMP_ID" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged"></asp:DropDownList>
    <asp:Label ID="Label10" runat="server" Text="ชื่อ"></asp:Label>
    <asp:DropDownList ID="DropDownList2" runat="server" AutoPostBack="true" DataSourceID="LinqDataSource1" DataTextField="EMP_FIRSTNAME" DataValueField="EMP_ID" OnSelectedIndexChanged="DropDownList2_SelectedIndexChanged"></asp:DropDownList><br />
    <asp:Label ID="Label7" runat="server" Text="วันที่ (วว/ดด/ปปปป)"></asp:Label>
    <asp:TextBox ID="TextBox2" runat="server"></asp:TextBox>
    <asp:Label ID="Label3" runat="server" Text="เวลาเข้า (ชช:นน)"></asp:Label>
    <asp:TextBox ID="txt_InTime" runat="server"></asp:TextBox>
    <asp:Label ID="Label5" runat="server" Text="เวลาออก (ชช:นน)"></asp:Label>
    <asp:TextBox ID="txt_OutTime" runat="server"></asp:TextBox>
    <asp:Button ID="Button1" runat="server" Text="บันทึก" OnClick="Button1_Click" /><br />
    <asp:Label ID="Label8" runat="server" Text="นำเข้าไฟล์ Excel (.xls)"></asp:Label>
    <asp:FileUpload ID="FileUpload_Excel" runat="server" />
    <asp:RegularExpressionValidator ID="regexValidator" runat="server" ControlToValidate="FileUpload_Excel" ValidationExpression="^.*\.(xls|XLS)$" ErrorMessage="รองรับเฉพาะไฟล์ .xls"></asp:RegularExpressionValidator>
    <asp:Button ID="BtUpload" runat="server" Text="นำเข้า" OnClick="BtUpload_Click" /><br />
    <asp:Label ID="Label9" runat="server" Text="ตัวอย่างไฟล์"></asp:Label>
    <asp:Button ID="Button2" runat="server" Text="ดาวน์โหลด" OnClick="Button2_Click" CausesValidation="false" /><br />
    <asp:Label ID="lbwarn" runat="server"></asp:Label><br />
    <asp:LinqDataSource ID="LinqDataSource1" runat="server" ContextTypeName="EmployeeCheckIn.Employee_CheckInDataClassesDataContext" TableName="EMPLOYEEs"></asp:LinqDataSource>
    <asp:HiddenField ID="HiddenField1" runat="server" Value="1" />
    <asp:Button ID="Button3" runat="server" Text="กลับ" OnClick="Button3_Click" CausesValidation="false" />
</asp:Content>
