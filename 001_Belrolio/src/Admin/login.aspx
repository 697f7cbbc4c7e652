<%@ Page Language="C#" Inherits="Belrolio.Admin.login" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>后台登录</title>
</head>
<body>
    <form id="form" runat="server">
    <p>用户名: <asp:TextBox ID="username" runat="server" /></p>
    <p>密码: <asp:TextBox ID="pws" runat="server" TextMode="Password" /></p>
    <p>验证码: <asp:TextBox ID="userVer" runat="server" MaxLength="4" /> <img src="ValidateCode.aspx" alt="验证码" /></p>
    <p><asp:Button ID="Button1" runat="server" Text="登录" OnClick="log_Click" /></p>
    </form>
</body>
</html>
