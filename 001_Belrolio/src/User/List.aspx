<%@ Page Language="C#" MasterPageFile="~/User/User.Master" Inherits="Belrolio.User.List" Title="我的源码" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>我的源码</h3>
    <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="Belrolio.BLL.ProductCategory" SelectMethod="GetVisibleList" />
    <p>
        <asp:DropDownList ID="ddlCategory" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCategory_SelectedIndexChanged"
            DataSourceID="ObjectDataSource1" DataTextField="CategoryName" DataValueField="CategoryID" AppendDataBoundItems="true">
            <asp:ListItem Value="0">按分类查看</asp:ListItem>
        </asp:DropDownList>
        <asp:DropDownList ID="ddlStatus" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlStatus_SelectedIndexChanged">
            <asp:ListItem Value="0">已审核</asp:ListItem>
            <asp:ListItem Value="-1">待审核</asp:ListItem>
            <asp:ListItem Value="1">推荐</asp:ListItem>
            <asp:ListItem Value="2">精品</asp:ListItem>
        </asp:DropDownList>
        <asp:DropDownList ID="ddlOrder" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlOrder_SelectedIndexChanged">
            <asp:ListItem Value="">排序</asp:ListItem>
            <asp:ListItem Value="0">编号</asp:ListItem>
            <asp:ListItem Value="1">添加时间</asp:ListItem>
            <asp:ListItem Value="2">更新时间</asp:ListItem>
            <asp:ListItem Value="3">点击数</asp:ListItem>
            <asp:ListItem Value="4">购买意向</asp:ListItem>
        </asp:DropDownList>
        <asp:DropDownList ID="ddlSearchKey" runat="server" DataSourceID="ObjectDataSource1" DataTextField="CategoryName" DataValueField="CategoryID" AppendDataBoundItems="true">
            <asp:ListItem Value="">全部分类</asp:ListItem>
        </asp:DropDownList>
        <asp:TextBox ID="txtKeyWords" runat="server" />
        <asp:Button ID="Button4" runat="server" Text="搜索" OnClick="Button4_Click" />
    </p>
    <table>
        <tr><th></th><th>标题</th><th>价格</th><th>点击</th><th>购买意向</th><th>状态</th><th>操作</th></tr>
        <asp:Repeater ID="Repeater1" runat="server">
            <ItemTemplate><tr>
                <td><input type="checkbox" name="productid" value="<%# Eval("productid") %>" /></td>
                <td><a href="<%# Eval("pathurl") %>" target="_blank"><%# Server.HtmlEncode(Convert.ToString(Eval("title"))) %></a></td>
                <td><%# Eval("price") %></td>
                <td><%# Eval("hits") %></td>
                <td><%# Eval("purchaseintentnum") %></td>
                <td><%# Eval("status") %></td>
                <td><a href="edit.aspx?i=<%# Eval("productid") %>">编辑</a>
                    <asp:LinkButton ID="btnDel" runat="server" Text="删除" OnClick="btnDel_Click" CommandArgument='<%# Eval("productid") %>' />
                    <asp:LinkButton ID="btnUp" runat="server" Text="顶" OnClick="btnUp_Click" CommandArgument='<%# Eval("productid") %>' /></td>
            </tr></ItemTemplate>
        </asp:Repeater>
    </table>
    <p><asp:Button ID="Button7" runat="server" Text="删除选中" CommandArgument="4" OnClick="ButtonClick" /></p>
    <p><%= PageStr %></p>
</asp:Content>
