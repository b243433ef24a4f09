<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="EmployeeCheckIn._Default" %>
<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <meta charset="utf-8" />
    <title>ระบบลงเวลาพนักงาน</title>
    <link href="node_modules/toastr/build/toastr.min.css" rel="stylesheet" />
    <script src="node_modules/jquery/dist/jquery.min.js"></script>
    <script src="node_modules/toastr/build/toastr.min.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <h2>เข้าสู่ระบบผู้ดูแล</h2>
        <asp:Label ID="lbResponse" runat="server"></asp:Label>
        <asp:Label ID="lbWarning" runat="server" Text="Enter Username and Password"></asp:Label><br />
        ชื่อผู้ใช้ <asp:TextBox ID="txtUserName" runat="server"></asp:TextBox><br />
        รหัสผ่าน <asp:TextBox ID="txtPassWord" runat="server" TextMode="Password"></asp:TextBox><br />
        <asp:Button ID="btLogIn" runat="server" Text="เข้าสู่ระบบ" OnClick="btLogIn_Click1" />
        <asp:Button ID="btcancel" runat="server" Text="ยกเลิก" OnClick="btcancel_Click" />
        <hr />
        <h2>打卡</h2>
        簽到 <asp:TextBox ID="TextBox1" runat="server" AutoPostBack="true" OnTextChanged="TextBox1_TextChanged"></asp:TextBox>
        簽退 <asp:TextBox ID="TextBox4" runat="server" AutoPostBack="true" OnTextChanged="TextBox4_TextChanged"></asp:TextBox><br />
        狀態 <asp:TextBox ID="TextBox2" runat="server" ReadOnly="true"></asp:TextBox>
        員工 <asp:TextBox ID="TextBox3" runat="server" ReadOnly="true" Width="360px"></asp:TextBox>
        <asp:Label ID="Label1" runat="server" Text="下班辛苦了" Visible="false"></asp:Label>
        <asp:HiddenField ID="HidMinute" runat="server" />
        <asp:HiddenField ID="HidTIME_OF_WORK" runat="server" />
        <hr />
        <asp:Panel ID="Panel1" runat="server">
            <h2>員工登入</h2>
            工號 <asp:TextBox ID="TextBox5" runat="server"></asp:TextBox>
            密碼 <asp:TextBox ID="TextBox6" runat="server" TextMode="Password"></asp:TextBox>
            <asp:Button ID="Button1" runat="server" Text="登入" OnClick="Button1_Click" />
        </asp:Panel>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" DataSourceID="LinqDataSource1" OnRowCommand="GridView1_RowCommand">
            <Columns>
                <asp:BoundField DataField="EMP_CODE" HeaderText="工號" />
                <asp:BoundField DataField="EMP_FIRSTNAME" HeaderText="名" />
                <asp:BoundField DataField="EMP_LASTNAME" HeaderText="姓" />
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:Button ID="btAddIn" runat="server" Text="出勤紀錄" CommandName="ADD_IN" CommandArgument='<%# Eval("EMP_CODE") %>' />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <asp:LinqDataSource ID="LinqDataSource1" runat="server" ContextTypeName="EmployeeCheckIn.Employee_CheckInDataClassesDataContext" TableName="EMPLOYEEs">
        </asp:LinqDataSource>
    </form>
</body>
</html>
