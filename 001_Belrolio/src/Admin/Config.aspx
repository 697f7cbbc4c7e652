<%@ Page Language="C#" MasterPageFile="~/Admin/Admin1.Master" Inherits="Belrolio.Admin.Config1" ValidateRequest="false" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <table>
        <tr><td>模板</td><td><asp:DropDownList ID="ddlThemes" runat="server" /></td></tr>
        <tr><td>网站名称</td><td><asp:TextBox ID="txtSiteName" runat="server" /></td></tr>
        <tr><td>网站标题</td><td><asp:TextBox ID="txtSiteTitle" runat="server" /></td></tr>
        <tr><td>关键字</td><td><asp:TextBox ID="txtKeyWords" runat="server" /></td></tr>
        <tr><td>描述</td><td><asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine" /></td></tr>
        <tr><td>网址</td><td><asp:TextBox ID="txtSiteUrl" runat="server" /></td></tr>
        <tr><td>Logo</td><td><asp:TextBox ID="txtLogoUrl" runat="server" /></td></tr>
        <tr><td>备案号</td><td><asp:TextBox ID="txtICP" runat="server" /></td></tr>
        <tr><td>版权信息</td><td><asp:TextBox ID="txtCopyRight" runat="server" TextMode="MultiLine" /></td></tr>
        <tr><td>站长</td><td><asp:TextBox ID="txtWebMasterName" runat="server" /></td></tr>
        <tr><td>统计代码</td><td><asp:TextBox ID="txtStatistics" runat="server" TextMode="MultiLine" /></td></tr>
        <tr><td>首页生成间隔(分钟)</td><td><asp:TextBox ID="txtAutoIndex" runat="server" /></td></tr>
        <tr><td>列表页生成间隔(分钟)</td><td><asp:TextBox ID="txtAutoList" runat="server" /></td></tr>
        <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
    </table>
</asp:Content>
