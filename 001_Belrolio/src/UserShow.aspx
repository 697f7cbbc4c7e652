<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="Belrolio.UserShow" %>
<%@ Register Src="~/UserControl/BasicList.ascx" TagPrefix="uc" TagName="BasicList" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>会员信息</h2>
    <table>
        <tr><td>用户名</td><td><asp:Label ID="txtUserName" runat="server" /></td></tr>
        <tr><td>真实姓名</td><td><asp:Label ID="txtRealName" runat="server" /></td></tr>
        <tr><td>Email</td><td><asp:Label ID="txtEmail" runat="server" /></td></tr>
        <tr><td>电话</td><td><asp:Label ID="txtTel" runat="server" /></td></tr>
        <tr><td>QQ</td><td><asp:Label ID="txtQQ" runat="server" /></td></tr>
        <tr><td>Hi</td><td><asp:Label ID="txtHi" runat="server" /></td></tr>
        <tr><td>MSN</td><td><asp:Label ID="txtMsn" runat="server" /></td></tr>
        <tr><td>积分</td><td><asp:Label ID="txtBalance" runat="server" /></td></tr>
        <tr><td>注册时间</td><td><asp:Label ID="txtRegTime" runat="server" /></td></tr>
        <tr><td>最后登录</td><td><asp:Label ID="TxtLastLoginTime" runat="server" /></td></tr>
    </table>
    <h3>发布的源码</h3>
    <ul><uc:BasicList ID="BasicList1" runat="server" /></ul>
</asp:Content>
