<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="Belrolio.Register" Title="会员注册" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>会员注册</h3>
    <p>用户名：<asp:TextBox ID="txtUserName" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtUserName" ErrorMessage="请输入用户名！" /></p>
    <p>密码：<asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtPassword" ErrorMessage="请输入密码！" /></p>
    <p>确认密码：<asp:TextBox ID="txtPassword2" runat="server" TextMode="Password" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtPassword2" ErrorMessage="请再次输入密码！" />
        <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtPassword2" ControlToCompare="txtPassword" ErrorMessage="两次输入的密码不一致！" /></p>
    <p>Email：<asp:TextBox ID="txtEmail" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtEmail" ErrorMessage="请输入Email！" />
        <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="Email格式不正确！" /></p>
    <p><asp:Button ID="Button1" runat="server" Text="注册" OnClick="Button1_Click" /></p>
</asp:Content>
