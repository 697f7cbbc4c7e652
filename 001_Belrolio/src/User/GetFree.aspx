<%@ Page Language="C#" MasterPageFile="~/User/User.Master" Inherits="Belrolio.User.GetFree" Title="积分兑换" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>积分兑换</h3>
    <asp:Panel ID="pnlList" runat="server">
        <p>您的积分：<asp:Label ID="lblBalance" runat="server" /></p>
        <table>
            <tr><th>源码</th><th>所需积分</th><th>发布人</th><th>更新时间</th></tr>
            <asp:Repeater ID="Repeater1" runat="server">
                <ItemTemplate><tr>
                    <td><a href="GetFree.aspx?<%# Eval("productid") %>"><%# Server.HtmlEncode(Convert.ToString(Eval("title"))) %></a></td>
                    <td><%# Convert.ToInt32(Eval("price")) * 10 %></td>
                    <td><%# Server.HtmlEncode(Convert.ToString(Eval("username"))) %></td>
                    <td><%# Eval("updatetime") %></td>
                </tr></ItemTemplate>
            </asp:Repeater>
        </table>
        <p><%= PageStr %></p>
    </asp:Panel>
    <asp:Panel ID="pnlSure" runat="server" Visible="false">
        <p>源码：<asp:HyperLink ID="hlTitle" runat="server" /></p>
        <p>所需积分：<asp:Label ID="lblPrice" runat="server" /> 您的积分：<asp:Label ID="lblBalance2" runat="server" /></p>
        <p><asp:Button ID="btnDown" runat="server" Text="确认兑换" OnClick="btnDown_Click" /></p>
        <p><asp:HyperLink ID="hlDownURL" runat="server" Target="_blank" /></p>
    </asp:Panel>
</asp:Content>
