<%@ Page Language="C#" MasterPageFile="~/User/User.Master" Inherits="Belrolio.User.PromotCode" Title="推广代码" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>推广代码</h3>
    <p>复制下面的文字发给朋友，每有一位访客通过您的链接来到本站，您就得到1个积分：</p>
    <asp:TextBox ID="TextBox1" runat="server" TextMode="MultiLine" Rows="6" Columns="80" />
</asp:Content>
