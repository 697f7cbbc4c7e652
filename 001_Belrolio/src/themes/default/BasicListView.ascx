<%@ Control Language="C#" Inherits="Belrolio.UI.BasicListView" %>
<li><a href="<%=PathURL %>"><%=Server.HtmlEncode(Title) %></a><% if (PriceShow) { %> <span class="price"><%=Price %>元</span><% } %><% if (UpdateTimeShow) { %> <span class="time"><%=UpdateTime.ToString("yy-MM-dd") %></span><% } %></li>
