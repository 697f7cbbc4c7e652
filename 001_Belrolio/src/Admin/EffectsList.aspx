<%@ Page Language="C#" MasterPageFile="~/Admin/Admin1.Master" Inherits="Belrolio.Admin.EffectsList" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p><asp:DropDownList ID="ddlOrder" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlOrder_SelectedIndexChanged">
        <asp:ListItem Value="">--排序--</asp:ListItem>
        <asp:ListItem Value="1">时间</asp:ListItem>
        <asp:ListItem Value="2">会员</asp:ListItem>
        <asp:ListItem Value="3">源码</asp:ListItem>
    </asp:DropDownList></p>
    <table>
        <tr><th>源码ID</th><th>会员ID</th><th>IP</th><th>来源</th><th>时间</th></tr>
        <asp:Repeater ID="Repeater1" runat="server">
            <ItemTemplate>
                <tr>
                    <td><%# Eval("pid") %></td>
                    <td><%# Eval("uid") %></td>
                    <td><%# Eval("ip") %></td>
                    <td><%# Eval("refer") %></td>
                    <td><%# Eval("addtime") %></td>
                </tr>
            </ItemTemplate>
        </asp:Repeater>
    </table>
    <p><%=PageStr %></p>
</asp:Content>
