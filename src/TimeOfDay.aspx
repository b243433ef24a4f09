<%@ Page Title="เวลาทำงานและค่าปรับ" Language="C#" MasterPageFile="~/SiteLogin.Master" AutoEventWireup="true" CodeBehind="TimeOfDay.aspx.cs" Inherits="EmployeeCheckIn.TimeOfDay" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>เวลาทำงานและค่าปรับ</h2>
    เวลาเริ่มงาน (HH:mm:ss) <asp:TextBox ID="txtStart" runat="server"></asp:TextBox>
    <asp:RegularExpressionValidator ID="revStart" runat="server" ControlToValidate="txtStart" ValidationExpression="([01]\d|2[0-3]):[0-5]\d(:[0-5]\d)?" ErrorMessage="กรุณากรอกเวลาเป็น HH:mm:ss" ForeColor="Red" Display="Dynamic"></asp:RegularExpressionValidator>
    <asp:RequiredFieldValidator ID="rfvStart" runat="server" ControlToValidate="txtStart" ErrorMessage="กรุณากรอกข้อมูลให้ครบ" ForeColor="Red" Display="Dynamic"></asp:RequiredFieldValidator><br />
    สายได้ไม่เกิน (นาที) <asp:TextBox ID="txtLate" runat="server"></asp:TextBox>
    <asp:RequiredFieldValidator ID="rfvLate" runat="server" ControlToValidate="txtLate" ErrorMessage="กรุณากรอกข้อมูลให้ครบ" ForeColor="Red" Display="Dynamic"></asp:RequiredFieldValidator>
    <asp:CompareValidator ID="cvLate" runat="server" ControlToValidate="txtLate" Operator="GreaterThanEqual" ValueToCompare="0" Type="Integer" ErrorMessage="กรุณากรอกตัวเลข" ForeColor="Red" Display="Dynamic"></asp:CompareValidator><br />
    ค่าปรับนาทีละ (บาท) <asp:TextBox ID="txtMoney" runat="server"></asp:TextBox>
    <asp:RequiredFieldValidator ID="rfvMoney" runat="server" ControlToValidate="txtMoney" ErrorMessage="กรุณากรอกข้อมูลให้ครบ" ForeColor="Red" Display="Dynamic"></asp:RequiredFieldValidator>
    <asp:CompareValidator ID="cvMoney" runat="server" ControlToValidate="txtMoney" Operator="GreaterThanEqual" ValueToCompare="0" Type="Integer" ErrorMessage="กรุณากรอกตัวเลข" ForeColor="Red" Display="Dynamic"></asp:CompareValidator><br />
    แก้ไขล่าสุด <asp:Label ID="lbDayEdit" runat="server"></asp:Label><br />
    <asp:Button ID="btSave" runat="server" Text="บันทึก" OnClick="btSave_Click" />
    <asp:Label ID="lbResult" runat="server" ForeColor="Green"></asp:Label>
</asp:Content>
