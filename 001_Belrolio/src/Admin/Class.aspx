<%@ Page Language="C#" MasterPageFile="~/Admin/Admin1.Master" Inherits="Belrolio.Admin.Class" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <table>
        <tr><th>编号</th><th>名称</th><th>说明</th><th>显示</th><th>排序</th><th>操作</th></tr>
        <asp:Repeater ID="Repeater1" runat="server" OnItemCommand="Repeater1_ItemCommand">
            <ItemTemplate>
                <tr>
                    <td><asp:Label ID="lblCategoryID" runat="server" Text='<%# Eval("CategoryID") %>' /></td>
                    <td><asp:TextBox ID="txtCategoryName" runat="server" Text='<%# Eval("CategoryName") %>' /></td>
                    <td><asp:TextBox ID="txtDescription" runat="server" Text='<%# Eval("Description") %>' /></td>
                    <td><asp:CheckBox ID="cbIsVisible" runat="server" Checked='<%# (bool)Eval("IsVisible") %>' /></td>
                    <td><asp:TextBox ID="txtOrderID" runat="server" Text='<%# Eval("OrderId") %>' /></td>
                    <td><asp:Button ID="btnUpdate" runat="server" Text="修改" CommandArgument="0" />
                        <asp:Button ID="btnDelete" runat="server" Text="删除" CommandArgument="1" /></td>
                </tr>
            </ItemTemplate>
            <FooterTemplate>
                <tr>
                    <td></td>
                    <td><asp:TextBox ID="txtCategoryName" runat="server" /></td>
                    <td><asp:TextBox ID="txtDescription" runat="server" /></td>
                    <td><asp:CheckBox ID="cbIsVisible" runat="server" Checked="true" /></td>
                    <td><asp:TextBox ID="txtOrderID" runat="server" Text="0" /></td>
                    <td><asp:Button ID="btnAdd" runat="server" Text="添加" CommandArgument="2" /></td>
                </tr>
            </FooterTemplate>
        </asp:Repeater>
    </table>
</asp:Content>
