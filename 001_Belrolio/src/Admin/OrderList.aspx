<%@ Page Language="C#" MasterPageFile="~/Admin/Admin1.Master" Inherits="Belrolio.Admin.OrderList" Title="订单" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>订单</h3>
    <asp:DropDownList ID="ddlStatus" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlStatus_SelectedIndexChanged">
        <asp:ListItem Value="">全部</asp:ListItem>
        <asp:ListItem Value="0">未付款</asp:ListItem>
        <asp:ListItem Value="1">已付款</asp:ListItem>
    </asp:DropDownList>
    <table>
        <tr><th>订单号</th><th>会员ID</th><th>商品ID</th><th>金额（分）</th><th>状态</th><th>下单时间</th><th>付款时间</th><th>交易号</th><th>下单IP</th><th>付款IP</th></tr>
        <asp:Repeater ID="Repeater1" runat="server">
            <ItemTemplate><tr><td><%# Eval("OrderID") %></td><td><%# Eval("UserID") %></td><td><%# Eval("PID") %></td><td><%# Eval("ToTalFee") %></td><td><%# (int)Eval("Status") == 1 ? "已付款" : "未付款" %></td><td><%# Eval("AddTime") %></td><td><%# (int)Eval("Status") == 1 ? Eval("UpdateTime") : "" %></td><td><%# Eval("TransactionId") %></td><td><%# Eval("OrderIP") %></td><td><%# Eval("PayIP") %></td></tr></ItemTemplate>
        </asp:Repeater>
    </table>
    <div><%= PageStr %></div>
</asp:Content>
