<%@ Page Language="C#" MasterPageFile="~/Admin/Admin1.Master" Inherits="Belrolio.Admin.PayConfig" Title="支付设置" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>支付设置</h3>
    <p>商户号：<asp:TextBox ID="txtPayID" runat="server" /></p>
    <p>密钥：<asp:TextBox ID="txtPayKey" runat="server" /></p>
    <asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
</asp:Content>
