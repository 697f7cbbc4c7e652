<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="Belrolio.List" %>
<%@ Register Src="~/UserControl/List.ascx" TagPrefix="uc" TagName="List" %>
<%@ Register Src="~/UserControl/BasicList.ascx" TagPrefix="uc" TagName="BasicList" %>
<%@ Register Src="~/ascx/TagsList.ascx" TagPrefix="uc" TagName="TagsList" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2><a href="<%=CategoryURL %>"><%=Server.HtmlEncode(CategoryName) %></a></h2>
    <uc:List ID="List1" runat="server" />
    <div class="pager"><%=PageStr %></div>
    <h3>优秀推荐</h3>
    <ul><uc:BasicList ID="BasicList1" runat="server" /></ul>
    <h3>最新上架</h3>
    <ul><uc:BasicList ID="BasicList2" runat="server" /></ul>
    <h3>最受欢迎</h3>
    <ul><uc:BasicList ID="BasicList3" runat="server" /></ul>
    <h3>热门标签</h3>
    <div><uc:TagsList ID="TagsList1" runat="server" /></div>
</asp:Content>
