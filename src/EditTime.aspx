<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="EditTime.aspx.cs" Inherits="EmployeeCheckIn.EditTime" %>
<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <meta charset="utf-8" />
    <title>แก้ไขเวลาเข้างาน</title>
</head>
<body>
    <form id="form1" runat="server">
        พนักงาน <asp:TextBox ID="TextBox1" runat="server" ReadOnly="true" Width="300px"></asp:TextBox>
        วันที่ <asp:TextBox ID="TextBox2" runat="server" ReadOnly="true" Width="90px"></asp:TextBox>
        เวลาเข้า <asp:TextBox ID="TextBox3" runat="server" Width="60px"></asp:TextBox>
        เวลาออก <asp:TextBox ID="TextBox4" runat="server" Width="60px"></asp:TextBox>
        <asp:Button ID="Button1" runat="server" Text="บันทึก" OnClick="Button1_Click" />
        <asp:HiddenField ID="HiddenField1" runat="server" />
        <asp:HiddenField ID="HiddenField2" runat="server" />
        <asp:HiddenField ID="HiddenField3" runat="server" />
    </form>
</body>
</html>
