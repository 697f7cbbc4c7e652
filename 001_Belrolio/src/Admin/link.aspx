<%@ Page Language="C#" MasterPageFile="~/Admin/Admin1.Master" Inherits="Belrolio.Admin.Link" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Repeater ID="Repeater1" runat="server" OnItemCommand="Repeater1_ItemCommand">
        <HeaderTemplate>
            <table>
            <tr><th>网站名称</th><th>网址</th><th>Logo</th><th>简介</th><th>添加时间</th><th>点击</th><th>审核</th><th>排序</th><th>类型</th><th>到期</th>
                <th><asp:LinkButton ID="lbAdd" runat="server" CommandArgument="2" CausesValidation="false">添加链接</asp:LinkButton></th></tr>
        </HeaderTemplate>
        <ItemTemplate>
            <tr><td><%# Eval("SiteName") %></td><td><%# Eval("SiteUrl") %></td><td><%# Eval("LogoUrl") %></td><td><%# Eval("SiteIntro") %></td>
                <td><%# Eval("AddTime") %></td><td><%# Eval("Hits") %></td><td><%# Eval("Passed") %></td><td><%# Eval("OrderID") %></td>
                <td><%# Eval("LinkType") %></td><td><%# Eval("EndTime") %></td>
                <td><input type="hidden" id="Hidden1" runat="server" value='<%# Eval("SiteID") %>' />
                    <asp:LinkButton ID="lbEdit" runat="server" CommandArgument="0" CausesValidation="false">编辑</asp:LinkButton>
                    <asp:LinkButton ID="lbDel" runat="server" CommandArgument="1" CausesValidation="false" OnClientClick="return confirm('确定删除?');">删除</asp:LinkButton></td></tr>
        </ItemTemplate>
        <FooterTemplate></table></FooterTemplate>
    </asp:Repeater>
    <table>
        <tr id="trAdd" runat="server" visible="false">
            <td>网站名称 <asp:TextBox ID="txtSiteName" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="txtSiteName" ErrorMessage="*" />
                网址 <asp:TextBox ID="txtURL" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtURL" ErrorMessage="*" />
                Logo <asp:TextBox ID="txtLogoURL" runat="server" />
                简介 <asp:TextBox ID="txtSiteIntro" runat="server" />
                <asp:Button ID="Button1" runat="server" Text="添加" OnClick="Button1_Click" /></td>
        </tr>
        <tr id="trEdit" runat="server" visible="false">
            <td><input type="hidden" id="Hidden1" runat="server" />
                网站名称 <asp:TextBox ID="txtSiteName2" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtSiteName2" ErrorMessage="*" />
                网址 <asp:TextBox ID="txtURL2" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtURL2" ErrorMessage="*" />
                Logo <asp:TextBox ID="txtLogoURL2" runat="server" />
                简介 <asp:TextBox ID="txtSiteIntro2" runat="server" />
                <asp:Button ID="Button2" runat="server" Text="修改" OnClick="Button2_Click" /></td>
        </tr>
    </table>
</asp:Content>
