<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="Belrolio.Show" %>
<%@ Register Src="~/UserControl/BasicList.ascx" TagPrefix="uc" TagName="BasicList" %>
<%@ Register Src="~/ascx/TagsList.ascx" TagPrefix="uc" TagName="TagsList" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <div>当前位置: <a href="/">首页</a> &gt; <a href="<%=CategoryURL %>"><%=Server.HtmlEncode(CategoryName) %></a></div>
    <h2><%=Server.HtmlEncode(P.Title) %></h2>
    <p>价格: <%=P.Price %>元 | 发布者: <%=UserName %> | 更新时间: <%=P.UpdateTime.ToString("yyyy-MM-dd") %></p>
    <p>标签: <%=Tags %></p>
    <p>演示地址: <a href="<%=HttpUtility.HtmlAttributeEncode(P.DemoURL) %>" target="_blank"><%=Server.HtmlEncode(P.DemoURL) %></a></p>
    <p><a href="/md5_pay.aspx?<%=P.ProductID %>">购买</a> | <a href="/Free.aspx?<%=P.ProductID %>">免费获取</a></p>
    <div><%=ImgStr %></div>
    <div><%=P.Description %></div>
    <h3>同类源码</h3>
    <ul><uc:BasicList ID="BasicList4" runat="server" /></ul>
    <h3>优秀推荐</h3>
    <ul><uc:BasicList ID="BasicList1" runat="server" /></ul>
    <h3>最新上架</h3>
    <ul><uc:BasicList ID="BasicList2" runat="server" /></ul>
    <h3>最受欢迎</h3>
    <ul><uc:BasicList ID="BasicList3" runat="server" /></ul>
    <h3>热门标签</h3>
    <div><uc:TagsList ID="TagsList1" runat="server" /></div>
</asp:Content>
