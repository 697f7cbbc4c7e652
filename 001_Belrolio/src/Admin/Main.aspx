<%@ Page Language="C#" MasterPageFile="~/Admin/Admin1.Master" Inherits="Belrolio.Admin.Main" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p>今日成交订单: <asp:HyperLink ID="hlTodayOrder" runat="server" NavigateUrl="OrderList.aspx?status=1" /></p>
    <p>源码总数: <asp:HyperLink ID="hlProduct" runat="server" NavigateUrl="List.aspx" /></p>
    <p>会员总数: <asp:HyperLink ID="hlUser" runat="server" NavigateUrl="UserList.aspx" /></p>
    <p>订单总数: <asp:HyperLink ID="hlOrder" runat="server" NavigateUrl="OrderList.aspx" /></p>
    <p>已付款订单: <asp:HyperLink ID="hlPayOrder" runat="server" NavigateUrl="OrderList.aspx?status=1" /></p>
</asp:Content>
