<%@ Page Language="C#" MasterPageFile="~/Admin/Admin1.Master" Inherits="Belrolio.Admin.Announce" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Repeater ID="Repeater1" runat="server" OnItemCommand="Repeater1_ItemCommand">
        <HeaderTemplate>
            <table>
            <tr><th>标题</th><th>内容</th><th>发布时间</th>
                <th><asp:LinkButton ID="lbAdd" runat="server" CommandArgument="2" CausesValidation="false">添加公告</asp:LinkButton></th></tr>
        </HeaderTemplate>
        <ItemTemplate>
            <tr><td><%# Eval("Title") %></td><td><%# Eval("Content") %></td><td><%# Eval("AddTime") %></td>
                <td><input type="hidden" id="Hidden1" runat="server" value='<%# Eval("ID") %>' />
                    <asp:LinkButton ID="lbEdit" runat="server" CommandArgument="0" CausesValidation="false">编辑</asp:LinkButton>
                    <asp:LinkButton ID="lbDel" runat="server" CommandArgument="1" CausesValidation="false" OnClientClick="return confirm('确定删除?');">删除</asp:LinkButton></td></tr>
        </ItemTemplate>
        <FooterTemplate></table></FooterTemplate>
    </asp:Repeater>
    <input type="hidden" id="Hidden1" runat="server" />
    <table>
        <tr id="trAdd" runat="server" visible="false">
            <td>标题 <asp:TextBox ID="txtTitle" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="txtTitle" ErrorMessage="*" />
                内容 <asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtContent" ErrorMessage="*" />
                <asp:Button ID="Button1" runat="server" Text="添加" OnClick="Button1_Click" /></td>
        </tr>
        <tr id="trEdit" runat="server" visible="false">
            <td>标题 <asp:TextBox ID="txtTitle2" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtTitle2" ErrorMessage="*" />
                内容 <asp:TextBox ID="txtContent2" runat="server" TextMode="MultiLine" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtContent2" ErrorMessage="*" />
                <asp:Button ID="Button2" runat="server" Text="修改" OnClick="Button2_Click" /></td>
        </tr>
    </table>
</asp:Content>
