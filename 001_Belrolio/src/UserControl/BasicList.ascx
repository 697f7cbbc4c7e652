<%@ Control Language="C#" Inherits="Belrolio.UserControl.BasicList" %>
<asp:PlaceHolder ID="PLBasicList" runat="server" />
