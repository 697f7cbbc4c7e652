<%@ Control Language="C#" Inherits="Belrolio.UI.ListView" %>
<div class="<%=CssText %>">
    <a href="<%=PathURL %>"><img src="<%=ImgURL %>" alt="" /></a>
    <h4><a href="<%=PathURL %>"><%=Server.HtmlEncode(Title) %></a> <span class="price"><%=Price %>元</span></h4>
    <p><%=Server.HtmlEncode(Description) %></p>
    <p>标签: <%=Tags %></p>
</div>
