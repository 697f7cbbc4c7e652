<%@ Page Language="C#" MasterPageFile="~/Admin/Admin1.Master" Inherits="Belrolio.Admin.UserList" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p>状态 <asp:DropDownList ID="ddlStatus" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlStatus_SelectedIndexChanged">
            <asp:ListItem Value="0">未锁定</asp:ListItem><asp:ListItem Value="-1">锁定</asp:ListItem><asp:ListItem Value="1">推荐</asp:ListItem>
        </asp:DropDownList>
        排序 <asp:DropDownList ID="ddlOrder" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlOrder_SelectedIndexChanged">
            <asp:ListItem Value="1">注册时间</asp:ListItem><asp:ListItem Value="2">最后登录</asp:ListItem><asp:ListItem Value="3">登录次数</asp:ListItem><asp:ListItem Value="4">积分</asp:ListItem>
        </asp:DropDownList>
        <asp:DropDownList ID="ddlSearchType" runat="server">
            <asp:ListItem Value="0">用户名</asp:ListItem><asp:ListItem Value="1">Email</asp:ListItem>
        </asp:DropDownList>
        <asp:TextBox ID="txtKeyWords" runat="server" /> <asp:Button ID="Button4" runat="server" Text="搜索" OnClick="Button4_Click" /></p>
    <table>
        <tr><th></th><th>ID</th><th>用户名</th><th>Email</th><th>姓名</th><th>QQ</th><th>积分</th><th>注册时间</th><th>最后登录</th><th>登录次数</th><th>状态</th><th></th></tr>
    <asp:Repeater ID="Repeater1" runat="server">
        <ItemTemplate>
            <tr><td><input type="checkbox" name="userid" value='<%# Eval("UserID") %>' /></td><td><%# Eval("UserID") %></td>
                <td><%# Eval("UserName") %></td><td><%# Eval("Email") %></td><td><%# Eval("Realname") %></td><td><%# Eval("QQ") %></td>
                <td><%# Eval("Balance") %></td><td><%# Eval("RegTime") %></td><td><%# Eval("LastLoginTime") %></td><td><%# Eval("LoginTimes") %></td>
                <td><%# Eval("UserStatus") %></td>
                <td><asp:LinkButton ID="btnDel" runat="server" OnClick="btnDel_Click" CommandArgument='<%# Eval("UserID") %>' OnClientClick="return confirm('确定删除?');">删除</asp:LinkButton></td></tr>
        </ItemTemplate>
    </asp:Repeater>
    </table>
    <p><%= PageStr %></p>
    <p>选中的会员:
        <asp:Button ID="Button1" runat="server" Text="锁定" CommandArgument="-1" OnClick="ButtonClick" />
        <asp:Button ID="Button2" runat="server" Text="正常" CommandArgument="0" OnClick="ButtonClick" />
        <asp:Button ID="Button3" runat="server" Text="推荐" CommandArgument="1" OnClick="ButtonClick" />
        <asp:Button ID="Button7" runat="server" Text="删除" CommandArgument="2" OnClick="ButtonClick" OnClientClick="return confirm('确定删除?');" /></p>
</asp:Content>
