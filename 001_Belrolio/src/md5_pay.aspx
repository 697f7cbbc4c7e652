<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="Belrolio.md5_pay" Title="_在线购买" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>购买源码</h3>
    <p>商品：<asp:Label ID="Label1" runat="server" /></p>
    <p>价格：<asp:Label ID="Label2" runat="server" /> 元</p>
    <p><asp:Label ID="Label3" runat="server" /></p>
    <asp:Button ID="btPay" runat="server" Text="去支付" OnClick="btPay_Click" />
    <asp:Label ID="labErrmsg" runat="server" />
</asp:Content>
