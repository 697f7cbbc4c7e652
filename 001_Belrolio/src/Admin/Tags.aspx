<%@ Page Language="C#" MasterPageFile="~/Admin/Admin1.Master" Inherits="Belrolio.Admin.Tags" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <table>
        <tr id="trAdd" runat="server" visible="false">
            <td colspan="7">标签 <asp:TextBox ID="txtTagName" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtTagName" ErrorMessage="请填写标签" />
                <asp:RadioButtonList ID="rblState" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
                    <asp:ListItem Value="0" Selected="True">未审核</asp:ListItem><asp:ListItem Value="1">已审核</asp:ListItem>
                </asp:RadioButtonList>
                <asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td>
        </tr>
        <asp:Repeater ID="Repeater1" runat="server" OnItemCommand="Repeater1_ItemCommand">
            <HeaderTemplate>
                <tr><th>编号</th><th>标签</th><th>使用数</th><th>状态</th><th>添加时间</th><th>更新时间</th>
                    <th><asp:Button ID="btnShowAdd" runat="server" Text="添加标签" CommandArgument="2" CausesValidation="false" /></th></tr>
            </HeaderTemplate>
            <ItemTemplate>
                <tr>
                    <td><%# Eval("TagID") %><input type="hidden" id="Hidden1" runat="server" value='<%# Eval("TagID") %>' /></td>
                    <td><a href="/tags.aspx?i=<%# Eval("TagID") %>" target="_blank"><%# Server.HtmlEncode((string)Eval("TagName")) %></a></td>
                    <td><%# Eval("TagNum") %></td>
                    <td><%# Eval("TagState") %></td>
                    <td><%# Eval("AddTime") %></td>
                    <td><%# Eval("UpdateTime") %></td>
                    <td><asp:Button ID="btnDelete" runat="server" Text="删除" CommandArgument="1" CausesValidation="false" /></td>
                </tr>
            </ItemTemplate>
        </asp:Repeater>
    </table>
    <p><%=PageStr %></p>
</asp:Content>
