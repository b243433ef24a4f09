<%@ Page Title="ลงทะเบียนพนักงาน" Language="C#" MasterPageFile="~/SiteLogin.Master" AutoEventWireup="true" CodeBehind="RegisterPage.aspx.cs" Inherits="EmployeeCheckIn.RegisterPage" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>ลงทะเบียนพนักงาน</h2>
    รหัสพนักงาน <asp:TextBox ID="txtEmp_code" runat="server" ReadOnly="true"></asp:TextBox>
    <asp:Label ID="lbEmpCode" runat="server" ForeColor="Red"></asp:Label>
    <asp:HiddenField ID="hdf_EmpID" runat="server" /><br />
    คำนำหน้า <asp:RadioButtonList ID="rblPrefix" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
        <asp:ListItem Value="1" Selected="True">นาย</asp:ListItem>
        <asp:ListItem Value="2">นาง</asp:ListItem>
        <asp:ListItem Value="3">นางสาว</asp:ListItem>
    </asp:RadioButtonList><br />
    ชื่อ <asp:TextBox ID="txtFirstName" runat="server"></asp:TextBox>
    <asp:Label ID="lbWarnName" runat="server" ForeColor="Red"></asp:Label><br />
    นามสกุล <asp:TextBox ID="txtLastname" runat="server"></asp:TextBox>
    <asp:Label ID="lbWarnLastname" runat="server" ForeColor="Red"></asp:Label><br />
    ตำแหน่ง <asp:DropDownList ID="ddlPosition" runat="server" DataSourceID="lnqPositionRegis" DataTextField="POSITION_NAME" DataValueField="POSITION_ID"></asp:DropDownList>
    <asp:LinqDataSource ID="lnqPositionRegis" runat="server" ContextTypeName="EmployeeCheckIn.Employee_CheckInDataClassesDataContext" TableName="TBL_POSITIONs">
    </asp:LinqDataSource><br />
    วันที่เริ่มงาน <asp:TextBox ID="txtStartdate" runat="server"></asp:TextBox> (วว/ดด/ปปปป)
    <asp:Label ID="lbStdate" runat="server" ForeColor="Red"></asp:Label><br />
    วันเกิด <asp:TextBox ID="txtBirthDate" runat="server"></asp:TextBox> (วว/ดด/ปปปป)
    <asp:Label ID="lbWarnBirth" runat="server" ForeColor="Red"></asp:Label><br />
    เลขบัตรประชาชน <asp:TextBox ID="txtIdCard" runat="server" MaxLength="13"></asp:TextBox>
    <asp:Label ID="lbWarnIDc" runat="server" ForeColor="Red"></asp:Label>
    <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtIdCard" ValidationExpression="\d{13}" EnableClientScript="false" ForeColor="Red" ErrorMessage="*เลขบัตรประชาชน 13 หลัก"></asp:RegularExpressionValidator><br />
    ที่อยู่ <asp:TextBox ID="txtAddress" runat="server" TextMode="MultiLine"></asp:TextBox><br />
    จังหวัด <asp:DropDownList ID="ddlProvince" runat="server" DataSourceID="lnqProvinceRegis" DataTextField="PROVINCE_NAME" DataValueField="PROVINCE_ID"></asp:DropDownList>
    <asp:LinqDataSource ID="lnqProvinceRegis" runat="server" ContextTypeName="EmployeeCheckIn.ProvinceDataContext" TableName="TBL_PROVINCEs">
    </asp:LinqDataSource><br />
    รหัสไปรษณีย์ <asp:TextBox ID="txtPostId" runat="server" MaxLength="5"></asp:TextBox>
    <asp:Label ID="lbWarnPost" runat="server" ForeColor="Red"></asp:Label>
    <asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtPostId" ValidationExpression="\d{5}" EnableClientScript="false" ForeColor="Red" ErrorMessage="*รหัสไปรษณีย์ 5 หลัก"></asp:RegularExpressionValidator><br />
    เบอร์โทรศัพท์ <asp:TextBox ID="txtTel" runat="server" MaxLength="10"></asp:TextBox>
    <asp:Label ID="lbWarnPhone" runat="server" ForeColor="Red"></asp:Label>
    <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtTel" ValidationExpression="\d{9,10}" EnableClientScript="false" ForeColor="Red" ErrorMessage="*เบอร์โทรศัพท์เป็นตัวเลข 9-10 หลัก"></asp:RegularExpressionValidator><br />
    รูปภาพ <asp:FileUpload ID="upfPicture" runat="server" />
    <asp:Label ID="lbUpsucsess" runat="server" ForeColor="Red"></asp:Label><br />
    สถานะ <asp:DropDownList ID="ddlStatus" runat="server" DataSourceID="lnqStatusRegis" DataTextField="EMP_STATUS_NAME" DataValueField="EMP_STATUS_ID"></asp:DropDownList>
    <asp:LinqDataSource ID="lnqStatusRegis" runat="server" ContextTypeName="EmployeeCheckIn.linqStatus1DataContext" TableName="TBL_STATUS">
    </asp:LinqDataSource><br />
    <asp:Button ID="btRegister" runat="server" Text="บันทึก" OnClick="btRegister_Click1" />
    <asp:Button ID="Button1" runat="server" Text="ล้างข้อมูล" CausesValidation="false" OnClick="Button1_Click" />
    <asp:Button ID="Button2" runat="server" Text="รายชื่อพนักงาน" CausesValidation="false" OnClick="Button2_Click" />
    <asp:LinqDataSource ID="LinqDataSource1" runat="server" ContextTypeName="EmployeeCheckIn.Employee_CheckInDataClassesDataContext" TableName="EMPLOYEEs">
    </asp:LinqDataSource>
</asp:Content>
