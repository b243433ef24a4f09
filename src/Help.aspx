<%@ Page Title="ช่วยเหลือ" Language="C#" MasterPageFile="~/SiteLogin.Master" AutoEventWireup="true" CodeBehind="Help.aspx.cs" Inherits="EmployeeCheckIn.About" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>ช่วยเหลือ</h2>
    <ul>
        <li>ลงเวลาเข้างานและออกงาน: สแกนบัตรที่หน้าแรก หรือกรอกที่หน้า "ลงเวลา"</li>
        <li>ผู้ดูแลเข้าสู่ระบบที่หน้าแรก แล้วจัดการข้อมูลผู้ดูแล ข้อมูลพนักงาน และเวลาเข้างานได้จากเมนูด้านบน</li>
        <li>รายงานการมาสายและค่าปรับ และส่งออกเป็น Excel ได้ที่หน้า "เวลาเข้างาน"</li>
        <li>สมาชิกสมัครได้ที่ "สมัครสมาชิก" และเปลี่ยนรหัสผ่านได้ที่ "เปลี่ยนรหัสผ่าน" หลังเข้าสู่ระบบ</li>
    </ul>
</asp:Content>
