<%@ Page Language="C#" MasterPageFile="~/Admin/Admin1.Master" Inherits="Belrolio.Admin.List" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="Belrolio.BLL.ProductCategory" SelectMethod="GetAllList" />
    <p>
        <asp:DropDownList ID="ddlCategory" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCategory_SelectedIndexChanged"
            DataSourceID="ObjectDataSource1" DataTextField="CategoryName" DataValueField="CategoryID" AppendDataBoundItems="true">
            <asp:ListItem Value="0">--栏目--</asp:ListItem>
        </asp:DropDownList>
        <asp:DropDownList ID="ddlStatus" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlStatus_SelectedIndexChanged">
            <asp:ListItem Value="0">全部</asp:ListItem>
            <asp:ListItem Value="-1">未审核</asp:ListItem>
            <asp:ListItem Value="1">推荐</asp:ListItem>
            <asp:ListItem Value="2">精品</asp:ListItem>
        </asp:DropDownList>
        <asp:DropDownList ID="ddlOrder" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlOrder_SelectedIndexChanged">
            <asp:ListItem Value="">--排序--</asp:ListItem>
            <asp:ListItem Value="0">编号</asp:ListItem>
            <asp:ListItem Value="1">添加时间</asp:ListItem>
            <asp:ListItem Value="2">更新时间</asp:ListItem>
            <asp:ListItem Value="3">点击</asp:ListItem>
            <asp:ListItem Value="4">购买意向</asp:ListItem>
        </asp:DropDownList>
        <asp:DropDownList ID="ddlSearchKey" runat="server" DataSourceID="ObjectDataSource1" DataTextField="CategoryName" DataValueField="CategoryID" AppendDataBoundItems="true">
            <asp:ListItem Value="">所有栏目</asp:ListItem>
        </asp:DropDownList>
        <asp:DropDownList ID="ddlSearchType" runat="server">
            <asp:ListItem Value="0">标题</asp:ListItem>
            <asp:ListItem Value="1">会员</asp:ListItem>
        </asp:DropDownList>
        <asp:TextBox ID="txtKeyWords" runat="server" />
        <asp:Button ID="Button4" runat="server" Text="搜索" OnClick="Button4_Click" />
    </p>
    <table>
        <tr><th></th><th>编号</th><th>标题</th><th>价格</th><th>会员</th><th>点击</th><th>购买意向</th><th>状态</th><th>操作</th></tr>
        <asp:Repeater ID="Repeater1" runat="server">
            <ItemTemplate>
                <tr>
                    <td><input type="checkbox" name="productid" value="<%# Eval("productid") %>" /></td>
                    <td><%# Eval("productid") %></td>
                    <td><a href="<%# Eval("pathurl") %>" target="_blank"><%# Eval("title") %></a> <a href="<%# Eval("demourl") %>" target="_blank">演示</a></td>
                    <td><%# Eval("price") %></td>
                    <td><%# Eval("username") %></td>
                    <td><%# Eval("hits") %></td>
                    <td><%# Eval("purchaseintentnum") %></td>
                    <td><%# Eval("status") %></td>
                    <td><a href="Edit.aspx?i=<%# Eval("productid") %>">修改</a>
                        <asp:LinkButton ID="btnDel" runat="server" OnClick="btnDel_Click" CommandArgument='<%# Eval("productid") %>' Text="删除" /></td>
                </tr>
            </ItemTemplate>
        </asp:Repeater>
    </table>
    <p><%=PageStr %></p>
    <p>
        <asp:Button ID="Button1" runat="server" Text="隐藏" CommandArgument="-1" OnClick="ButtonClick" />
        <asp:Button ID="Button2" runat="server" Text="发布" CommandArgument="0" OnClick="ButtonClick" />
        <asp:Button ID="Button3" runat="server" Text="推荐" CommandArgument="1" OnClick="ButtonClick" />
        <asp:Button ID="Button5" runat="server" Text="精品" CommandArgument="2" OnClick="ButtonClick" />
        <asp:Button ID="Button6" runat="server" Text="取消推荐" CommandArgument="3" OnClick="ButtonClick" />
        <asp:Button ID="Button7" runat="server" Text="删除" CommandArgument="4" OnClick="ButtonClick" />
    </p>
</asp:Content>
