<%@ Page Title="รายชื่อผู้ดูแล" Language="C#" MasterPageFile="~/SiteLogin.Master" AutoEventWireup="true" CodeBehind="ListAdmin.aspx.cs" Inherits="EmployeeCheckIn.ListAdmin" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="รายชื่อผู้ดูแล"></asp:Label></h2>
    <asp:Label ID="Label_sert" runat="server" Text="ชื่อ / ชื่อผู้ใช้"></asp:Label>
    <asp:TextBox ID="txtNameAdmin" runat="server"></asp:TextBox>
    <asp:Label ID="Label2" runat="server" Text="วันที่ลงทะเบียน ตั้งแต่ (dd/MM/yyyy)"></asp:Label>
    <asp:TextBox ID="txtStDate" runat="server"></asp:TextBox>
    <asp:Label ID="Label3" runat="server" Text="ถึง"></asp:Label>
    <asp:TextBox ID="txtEnDate" runat="server"></asp:TextBox>
    <asp:Button ID="Button1" runat="server" Text="ค้นหา" OnClick="Button1_Click" /><br />
    <asp:Label ID="lbWarn" runat="server" Text="กรุณากรอกวันที่ให้ครบทั้งสองช่อง" ForeColor="Red" Visible="false"></asp:Label>
    <asp:Label ID="lbNotFound" runat="server" Text="ไม่พบข้อมูล" ForeColor="Red" Visible="false"></asp:Label><br />
    <asp:Button ID="Button2" runat="server" Text="เพิ่มผู้ดูแล" OnClick="Button2_Click" />
    <asp:Button ID="Button3" runat="server" Text="ส่งออก Excel" OnClick="Button3_Click" />
    <asp:Button ID="Button4" runat="server" Text="กลับเมนู" OnClick="Button4_Click" />
    <asp:GridView ID="gvAdminDetail" runat="server" AutoGenerateColumns="False" OnRowCommand="gvAdminDetail_RowCommand" OnRowCreated="gvAdminDetail_RowCreated">
        <Columns>
            <asp:BoundField DataField="user_name" HeaderText="ชื่อผู้ใช้" />
            <asp:BoundField DataField="admin_name" HeaderText="ชื่อ" />
            <asp:BoundField DataField="admin_lastname" HeaderText="นามสกุล" />
            <asp:BoundField DataField="admin_phone" HeaderText="เบอร์โทรศัพท์" />
            <asp:BoundField DataField="admin_date_regis" HeaderText="วันที่ลงทะเบียน" DataFormatString="{0:dd/MM/yyyy}" />
            <asp:BoundField DataField="admin_date_edit" HeaderText="วันที่แก้ไข" DataFormatString="{0:dd/MM/yyyy}" />
            <asp:BoundField DataField="update_by" HeaderText="แก้ไขโดย" />
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:Button ID="btDetail" runat="server" Text="รายละเอียด" CommandName="cmdDetail" CommandArgument='<%# Eval("admin_id") %>' />
                    <asp:Button ID="btEdit" runat="server" Text="แก้ไข" CommandName="cmdEdit" CommandArgument='<%# Eval("admin_id") %>' />
                    <asp:Button ID="btDelete" runat="server" Text="ลบ" CommandName="cmdDelete" CommandArgument='<%# Eval("admin_id") %>' />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
</asp:Content>
