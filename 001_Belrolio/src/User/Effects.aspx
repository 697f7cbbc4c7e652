<%@ Page Language="C#" MasterPageFile="~/User/User.Master" Inherits="Belrolio.User.Effects" Title="推广记录" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>推广记录</h3>
    <table>
        <tr><th>商品ID</th><th>IP</th><th>来源</th><th>时间</th></tr>
        <asp:Repeater ID="Repeater1" runat="server">
            <ItemTemplate><tr><td><%# Eval("pid") %></td><td><%# Eval("ip") %></td><td><%# Server.HtmlEncode(Eval("refer").ToString()) %></td><td><%# Eval("addtime") %></td></tr></ItemTemplate>
        </asp:Repeater>
    </table>
    <div><%= PageStr %></div>
</asp:Content>
