<%@ Control Language="C#" Inherits="Belrolio.ascx.TagsList" %>
<asp:PlaceHolder ID="PLBasicList" runat="server" />
