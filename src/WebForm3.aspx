<%@ Page Title="เวลาเข้างาน" Language="C#" MasterPageFile="~/SiteLogin.Master" AutoEventWireup="true" CodeBehind="WebForm3.aspx.cs" Inherits="EmployeeCheckIn.WebForm3" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="ข้อมูลเวลาเข้างาน"></asp:Label></h2>
    <asp:Label ID="Label2" runat="server" Text="จากวันที่ (dd/MM/yyyy)"></asp:Label>
    <asp:TextBox ID="TextBox1" runat="server"></asp:TextBox>
    <asp:Label ID="Label3" runat="server" Text="ถึงวันที่"></asp:Label>
    <asp:TextBox ID="TextBox2" runat="server"></asp:TextBox>
    <asp:Label ID="Label_sert" runat="server" Text="ชื่อหรือรหัสพนักงาน"></asp:Label>
    <asp:TextBox ID="TextBox3" runat="server"></asp:TextBox><br />
    <asp:Button ID="Button1" runat="server" Text="ค้นหา" OnClick="Button1_Click" />
    <asp:Button ID="Button2" runat="server" Text="รายงานการมาสายและค่าปรับ" OnClick="Button2_Click" />
    <asp:Button ID="Button3" runat="server" Text="เพิ่มเวลาเข้างาน" OnClick="Button3_Click" />
    <asp:Button ID="Button4" runat="server" Text="ส่งออก Excel" OnClick="Button4_Click" /><br />
    <asp:Label ID="lb_warn" runat="server" Text="ไม่พบข้อมูล" ForeColor="Red" Visible="false"></asp:Label>
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" OnRowCommand="GridView1_RowCommand" OnRowCreated="GridView1_RowCreated">
        <Columns>
            <asp:BoundField DataField="EMP_CODE" HeaderText="รหัสพนักงาน" />
            <asp:BoundField DataField="EMP_FIRSTNAME" HeaderText="ชื่อ" />
            <asp:BoundField DataField="EMP_LASTNAME" HeaderText="นามสกุล" />
            <asp:BoundField DataField="CHECK_IN" HeaderText="วันที่" DataFormatString="{0:dd/MM/yyyy}" />
            <asp:BoundField DataField="timeonlyin" HeaderText="เวลาเข้า" />
            <asp:BoundField DataField="timeonlyout" HeaderText="เวลาออก" />
            <asp:BoundField DataField="LATE_TIME" HeaderText="สาย (นาที)" />
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:Button ID="btEdit" runat="server" Text="แก้ไข" CommandName="cmdEdit" CommandArgument='<%# Eval("EMP_ID") + ";" + Eval("EMP_FIRSTNAME") + ";" + Eval("EMP_LASTNAME") + ";" + Eval("CHECK_IN", "{0:dd/MM/yyyy}") + ";" + Eval("timeonlyin") + ";" + Eval("timeonlyout") + ";" + Eval("EMP_CODE") %>' />
                    <asp:Button ID="btDel" runat="server" Text="ลบ" CommandName="cmdDel" CommandArgument='<%# Eval("EMP_ID") + ";" + Eval("EMP_FIRSTNAME") + ";" + Eval("EMP_LASTNAME") + ";" + Eval("CHECK_IN", "{0:dd/MM/yyyy}") + ";" + Eval("timeonlyin") + ";" + Eval("timeonlyout") + ";" + Eval("EMP_CODE") %>' />
                    <asp:Button ID="btSum" runat="server" Text="สรุป" CommandName="cmdSum" CommandArgument='<%# Eval("EMP_CODE") %>' />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:HiddenField ID="HidPenalty" runat="server" />
    <asp:HiddenField ID="HidLateTime" runat="server" />
</asp:Content>
