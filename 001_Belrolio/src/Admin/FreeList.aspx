<%@ Page Language="C#" MasterPageFile="~/Admin/Admin1.Master" Inherits="Belrolio.Admin.FreeList" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p><asp:DropDownList ID="ddlOrder" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlOrder_SelectedIndexChanged">
        <asp:ListItem Value="">--排序--</asp:ListItem>
        <asp:ListItem Value="1">兑换时间</asp:ListItem>
        <asp:ListItem Value="2">会员</asp:ListItem>
        <asp:ListItem Value="3">源码</asp:ListItem>
        <asp:ListItem Value="4">积分</asp:ListItem>
    </asp:DropDownList></p>
    <table>
        <tr><th></th><th>编号</th><th>会员ID</th><th>源码ID</th><th>积分</th><th>IP</th><th>付款IP</th><th>时间</th><th>操作</th></tr>
        <asp:Repeater ID="Repeater1" runat="server">
            <ItemTemplate>
                <tr>
                    <td><input type="checkbox" name="id" value="<%# Eval("ID") %>" /></td>
                    <td><%# Eval("ID") %></td>
                    <td><%# Eval("UserID") %></td>
                    <td><a href="/show.aspx?i=<%# Eval("PID") %>" target="_blank"><%# Eval("PID") %></a></td>
                    <td><%# Eval("ToTalFee") %></td>
                    <td><%# Eval("IP") %></td>
                    <td><%# Eval("PayIP") %></td>
                    <td><%# Eval("AddTime") %></td>
                    <td><asp:LinkButton ID="btnDel" runat="server" OnClick="btnDel_Click" CommandArgument='<%# Eval("ID") %>' Text="删除" /></td>
                </tr>
            </ItemTemplate>
        </asp:Repeater>
    </table>
    <p><%=PageStr %></p>
    <p><asp:Button ID="Button5" runat="server" Text="删除选定" CommandArgument="2" OnClick="ButtonClick" /></p>
</asp:Content>
