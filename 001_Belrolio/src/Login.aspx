<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="Belrolio.Login" Title="会员登录" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>会员登录</h3>
    <p>用户名：<asp:TextBox ID="txtUserName" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtUserName" ErrorMessage="请输入用户名！" /></p>
    <p>密码：<asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtPassword" ErrorMessage="请输入密码！" /></p>
    <p><asp:Button ID="Button1" runat="server" Text="登录" OnClick="Button1_Click" /> <a href="/Register.aspx">注册</a></p>
</asp:Content>
