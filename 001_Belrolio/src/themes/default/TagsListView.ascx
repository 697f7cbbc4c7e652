<%@ Control Language="C#" Inherits="Belrolio.UI.TagsListView" %>
<a href="/tags.aspx?i=<%=TagID %>" <%=RandomStr %>><%=Server.HtmlEncode(TagName) %></a>
