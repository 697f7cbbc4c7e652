<%@ Control Language="C#" Inherits="Belrolio.UserControl.List" %>
<asp:PlaceHolder ID="PLBasicList" runat="server" />
