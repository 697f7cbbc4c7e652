<%@ Control Language="C#" Inherits="Belrolio.UI.BasicListView" %>
<li><a href="<%=PathURL %>"><img src="<%=ImgURL %>" alt="" /><br /><%=Server.HtmlEncode(Title) %></a><% if (PriceShow) { %> <span class="price"><%=Price %>元</span><% } %></li>
