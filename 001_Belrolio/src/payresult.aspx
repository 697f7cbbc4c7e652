<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="Belrolio.payresult" Title="支付结果" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>支付结果</h3>
    <p><asp:Label ID="Label2" runat="server" Text="交易号：" /><asp:Label ID="labTransid" runat="server" /></p>
    <p><asp:Label ID="Label3" runat="server" Text="订单号：" /><asp:Label ID="labBillno" runat="server" /></p>
    <p><asp:Label ID="Label4" runat="server" Text="金额（分）：" /><asp:Label ID="labTotalFee" runat="server" /></p>
    <p><asp:Label ID="Label7" runat="server" Text="商品编号：" /><asp:Label ID="labAttach" runat="server" /></p>
    <p><asp:Label ID="Label5" runat="server" Text="支付结果：" /><asp:Label ID="labResult" runat="server" /></p>
    <p><asp:Label ID="labErrmsg" runat="server" /></p>
    <div id="down" runat="server"></div>
</asp:Content>
