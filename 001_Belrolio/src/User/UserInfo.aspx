<%@ Page Language="C#" MasterPageFile="~/User/User.Master" Inherits="Belrolio.User.UserInfo" Title="个人资料" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>个人资料</h3>
    <p>用户名：<asp:TextBox ID="txtUserName" runat="server" ReadOnly="true" /></p>
    <p>积分：<asp:TextBox ID="txtBalance" runat="server" ReadOnly="true" /></p>
    <p>Email：<asp:TextBox ID="txtEmail" runat="server" /></p>
    <p>真实姓名：<asp:TextBox ID="txtRealName" runat="server" /></p>
    <p>QQ：<asp:TextBox ID="txtQQ" runat="server" /></p>
    <p>百度Hi：<asp:TextBox ID="txtHi" runat="server" /></p>
    <p>MSN：<asp:TextBox ID="txtMsn" runat="server" /></p>
    <p>电话：<asp:TextBox ID="txtTel" runat="server" /></p>
    <p>地址：<asp:TextBox ID="txtAddress" runat="server" /></p>
    <p>密码提示问题：<asp:TextBox ID="txtQuestion" runat="server" /></p>
    <p>密码提示答案：<asp:TextBox ID="txtAnswer" runat="server" /></p>
    <p><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></p>
</asp:Content>
