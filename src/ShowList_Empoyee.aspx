<%@ Page Title="รายชื่อพนักงาน" Language="C#" MasterPageFile="~/SiteLogin.Master" AutoEventWireup="true" CodeBehind="ShowList_Empoyee.aspx.cs" Inherits="EmployeeCheckIn.ShowList_Empoyee" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>รายชื่อพนักงาน</h2>
    <a href="RegisterPage.aspx">ลงทะเบียนพนักงาน</a>
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" DataSourceID="LinqDataSource1" OnRowCommand="GridView1_RowCommand">
        <Columns>
            <asp:BoundField DataField="EMP_CODE" HeaderText="รหัสพนักงาน" />
            <asp:BoundField DataField="EMP_FIRSTNAME" HeaderText="ชื่อ" />
            <asp:BoundField DataField="EMP_LASTNAME" HeaderText="นามสกุล" />
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:Button ID="btShow" runat="server" Text="ดูข้อมูล" CommandName="Showdata" CommandArgument='<%# Eval("EMP_CODE") %>' />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:LinqDataSource ID="LinqDataSource1" runat="server" ContextTypeName="EmployeeCheckIn.Employee_CheckInDataClassesDataContext" TableName="EMPLOYEEs">
    </asp:LinqDataSource>
</asp:Content>
