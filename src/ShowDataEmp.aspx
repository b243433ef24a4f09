<%@ Page Title="ข้อมูลพนักงาน" Language="C#" MasterPageFile="~/SiteLogin.Master" AutoEventWireup="true" CodeBehind="ShowDataEmp.aspx.cs" Inherits="EmployeeCheckIn.ShowDataEmp" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>ข้อมูลพนักงาน</h2>
    <asp:ImageButton ID="btBack" runat="server" ImageUrl="~/images/btBack.png" AlternateText="เมนู" OnClick="btBack_Click" />
    <asp:ImageButton ID="btNext" runat="server" ImageUrl="~/images/btNext.png" AlternateText="เวลาเข้างาน" OnClick="btNext_Click1" /><br />
    <asp:Image ID="imEmp" runat="server" ImageUrl="~/images/logo_dravolin.png" Width="120px" /><br />
    รหัสพนักงาน <asp:TextBox ID="txtEMP_CODE" runat="server" ReadOnly="true"></asp:TextBox>
    <asp:HiddenField ID="hdf1" runat="server" /><br />
    คำนำหน้า <asp:RadioButtonList ID="rbltitle" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" Enabled="false">
        <asp:ListItem Value="1">นาย</asp:ListItem>
        <asp:ListItem Value="2">นาง</asp:ListItem>
        <asp:ListItem Value="3">นางสาว</asp:ListItem>
    </asp:RadioButtonList><br />
    ชื่อ <asp:TextBox ID="txtEMP_FIRSTNAME" runat="server" ReadOnly="true"></asp:TextBox><br />
    นามสกุล <asp:TextBox ID="txtEMP_LASTNAME" runat="server" ReadOnly="true"></asp:TextBox><br />
    ตำแหน่ง <asp:DropDownList ID="ddlposition2" runat="server" DataSourceID="lkqPosition2" DataTextField="POSITION_NAME" DataValueField="POSITION_ID" Enabled="false"></asp:DropDownList>
    <asp:LinqDataSource ID="lkqPosition2" runat="server" ContextTypeName="EmployeeCheckIn.Employee_CheckInDataClassesDataContext" TableName="TBL_POSITIONs">
    </asp:LinqDataSource><br />
    วันที่เริ่มงาน <asp:TextBox ID="txtEMP_START_DATE" runat="server" ReadOnly="true"></asp:TextBox><br />
    วันเกิด <asp:TextBox ID="txtEMP_BIRTH_DATE" runat="server" ReadOnly="true"></asp:TextBox><br />
    เลขบัตรประชาชน <asp:TextBox ID="txtEMP_ID_CARD" runat="server" ReadOnly="true"></asp:TextBox><br />
    ที่อยู่ <asp:TextBox ID="txtEMP_ADDRESS" runat="server" TextMode="MultiLine" ReadOnly="true"></asp:TextBox><br />
    จังหวัด <asp:DropDownList ID="ddlProvince" runat="server" DataSourceID="lnkqProvince" DataTextField="PROVINCE_NAME" DataValueField="PROVINCE_ID" Enabled="false"></asp:DropDownList>
    <asp:LinqDataSource ID="lnkqProvince" runat="server" ContextTypeName="EmployeeCheckIn.ProvinceDataContext" TableName="TBL_PROVINCEs">
    </asp:LinqDataSource><br />
    รหัสไปรษณีย์ <asp:TextBox ID="txtEMP_POST_CODE" runat="server" ReadOnly="true"></asp:TextBox><br />
    เบอร์โทรศัพท์ <asp:TextBox ID="txtEMP_PHONE" runat="server" ReadOnly="true"></asp:TextBox><br />
    สถานะ <asp:DropDownList ID="ddlStatus2" runat="server" DataSourceID="linqStatus1" DataTextField="EMP_STATUS_NAME" DataValueField="EMP_STATUS_ID" Enabled="false"></asp:DropDownList>
    <asp:LinqDataSource ID="linqStatus1" runat="server" ContextTypeName="EmployeeCheckIn.linqStatus1DataContext" TableName="TBL_STATUS">
    </asp:LinqDataSource><br />
    <asp:Button ID="Back" runat="server" Text="กลับไปรายชื่อพนักงาน" OnClick="Back_Click" />
</asp:Content>
