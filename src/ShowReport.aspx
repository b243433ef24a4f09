<%@ Page Title="รายงานการมาสายและค่าปรับ" Language="C#" MasterPageFile="~/SiteLogin.Master" AutoEventWireup="true" CodeBehind="ShowReport.aspx.cs" Inherits="EmployeeCheckIn.ShowReport" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="รายงานการมาสายและค่าปรับ"></asp:Label></h2>
    <asp:Label ID="lb_warn" runat="server" Text="ไม่พบข้อมูล" ForeColor="Red" Visible="false"></asp:Label><br />
    <asp:Button ID="Button1" runat="server" Text="ส่งออก Excel" OnClick="Button1_Click" />
    <asp:GridView ID="GridView2" runat="server" AutoGenerateColumns="False">
        <Columns>
            <asp:BoundField DataField="EMP_CODE" HeaderText="รหัสพนักงาน" />
            <asp:BoundField DataField="EMP_FIRSTNAME" HeaderText="ชื่อ" />
            <asp:BoundField DataField="EMP_LASTNAME" HeaderText="นามสกุล" />
            <asp:BoundField DataField="MinDay" HeaderText="วันแรก" DataFormatString="{0:dd/MM/yyyy}" />
            <asp:BoundField DataField="MaxDay" HeaderText="วันสุดท้าย" DataFormatString="{0:dd/MM/yyyy}" />
            <asp:BoundField DataField="Sum_Punctua" HeaderText="มาตรงเวลา (วัน)" />
            <asp:BoundField DataField="Sum_LateDay" HeaderText="มาสาย (วัน)" />
            <asp:BoundField DataField="Sum_Day" HeaderText="รวม (วัน)" />
            <asp:BoundField DataField="SUM_LATETIME" HeaderText="สายรวม (นาที)" />
            <asp:BoundField DataField="MoneyTotal" HeaderText="ค่าปรับ (บาท)" />
        </Columns>
    </asp:GridView>
    <asp:Button ID="Button2" runat="server" Text="กลับ" OnClick="Button2_Click" />
</asp:Content>
