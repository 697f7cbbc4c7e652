<%@ Page Language="C#" MasterPageFile="~/Admin/Admin1.Master" Inherits="Belrolio.Admin.AdminName" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Repeater ID="Repeater1" runat="server" OnItemCommand="Repeater1_ItemCommand">
        <HeaderTemplate>
            <table>
            <tr><th>管理员</th><th>状态</th><th>最后登录IP</th><th>最后登录</th><th>最后退出</th><th>登录次数</th>
                <th><asp:LinkButton ID="lbAdd" runat="server" CommandArgument="2" CausesValidation="false">添加管理员</asp:LinkButton></th></tr>
        </HeaderTemplate>
        <ItemTemplate>
            <tr><td><asp:Label ID="lblAdminName" runat="server" Text='<%# Eval("UserName") %>' /></td>
                <td><%# Eval("AdminStatus") %></td><td><%# Eval("LastLoginIP") %></td><td><%# Eval("LastLoginTime") %></td>
                <td><%# Eval("LastLogoutTime") %></td><td><%# Eval("LoginTimes") %></td>
                <td><asp:LinkButton ID="lbEdit" runat="server" CommandArgument="0" CausesValidation="false">修改密码</asp:LinkButton>
                    <asp:LinkButton ID="lbDel" runat="server" CommandArgument="1" CausesValidation="false" OnClientClick="return confirm('确定删除?');">删除</asp:LinkButton></td></tr>
        </ItemTemplate>
        <FooterTemplate></table></FooterTemplate>
    </asp:Repeater>
    <table id="tbAdd" runat="server" visible="false">
        <tr><td>用户名</td><td><asp:TextBox ID="txtName" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtName" ErrorMessage="*" /></td></tr>
        <tr><td>密码</td><td><asp:TextBox ID="txtPass" runat="server" TextMode="Password" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtPass" ErrorMessage="*" /></td></tr>
        <tr><td>确认密码</td><td><asp:TextBox ID="txtPass2" runat="server" TextMode="Password" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtPass2" ErrorMessage="*" />
            <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtPass2" ControlToCompare="txtPass" ErrorMessage="两次密码不一致" /></td></tr>
        <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="添加" OnClick="Button1_Click" /></td></tr>
    </table>
    <table id="tbEdit" runat="server" visible="false">
        <tr><td>用户名</td><td><asp:TextBox ID="txtName0" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="txtName0" ErrorMessage="*" /></td></tr>
        <tr><td>原密码</td><td><asp:TextBox ID="txtPass0" runat="server" TextMode="Password" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="txtPass0" ErrorMessage="*" /></td></tr>
        <tr><td>新密码</td><td><asp:TextBox ID="txtPass01" runat="server" TextMode="Password" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator8" runat="server" ControlToValidate="txtPass01" ErrorMessage="*" /></td></tr>
        <tr><td>确认新密码</td><td><asp:TextBox ID="txtPass02" runat="server" TextMode="Password" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator9" runat="server" ControlToValidate="txtPass02" ErrorMessage="*" />
            <asp:CompareValidator ID="CompareValidator2" runat="server" ControlToValidate="txtPass02" ControlToCompare="txtPass01" ErrorMessage="两次密码不一致" /></td></tr>
        <tr><td></td><td><asp:Button ID="Button2" runat="server" Text="修改" OnClick="Button2_Click" /></td></tr>
    </table>
</asp:Content>
