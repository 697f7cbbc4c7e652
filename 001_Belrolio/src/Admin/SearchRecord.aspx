<%@ Page Language="C#" MasterPageFile="~/Admin/Admin1.Master" Inherits="Belrolio.Admin.SearchRecord" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <table>
        <tr><th>编号</th><th>关键字</th><th>会员</th><th>IP</th><th>时间</th><th>状态</th><th>操作</th></tr>
        <asp:Repeater ID="Repeater1" runat="server" OnItemCommand="Repeater1_ItemCommand">
            <ItemTemplate>
                <tr>
                    <td><%# Eval("ID") %><input type="hidden" id="Hidden1" runat="server" value='<%# Eval("ID") %>' /></td>
                    <td><%# Eval("KeyWord") %></td>
                    <td><%# Eval("UserName") %></td>
                    <td><%# Eval("IP") %></td>
                    <td><%# Eval("AddTime") %></td>
                    <td><%# Eval("Status") %></td>
                    <td><asp:Button ID="btnDelete" runat="server" Text="删除" CommandArgument="1" /></td>
                </tr>
            </ItemTemplate>
        </asp:Repeater>
    </table>
    <p><%=PageStr %></p>
</asp:Content>
