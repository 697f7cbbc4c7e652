<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="Belrolio.Index" Title="" %>
<%@ Register Src="~/UserControl/BasicList.ascx" TagPrefix="uc" TagName="BasicList" %>
<%@ Register Src="~/ascx/TagsList.ascx" TagPrefix="uc" TagName="TagsList" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>公告</h3>
    <ul>
    <asp:Repeater ID="rpAnnounce" runat="server">
        <ItemTemplate><li><b><%# Eval("Title") %></b> <%# Eval("Content") %> <span><%# Eval("AddTime", "{0:yyyy-MM-dd}") %></span></li></ItemTemplate>
    </asp:Repeater>
    </ul>
    <h3>热门源码</h3>
    <ul><uc:BasicList ID="BasicList1" runat="server" /></ul>
    <h3>最新发布</h3>
    <ul><uc:BasicList ID="BasicList2" runat="server" /></ul>
    <h3>推荐源码</h3>
    <ul><uc:BasicList ID="BasicList3" runat="server" /></ul>
    <h3>精品源码</h3>
    <ul><uc:BasicList ID="BasicList4" runat="server" /></ul>
    <h3>热门标签</h3>
    <div><uc:TagsList ID="TagsList1" runat="server" /></div>
    <h3>友情链接</h3>
    <asp:Repeater ID="RpLink" runat="server">
        <ItemTemplate><a href="<%# Eval("SiteUrl") %>" target="_blank"><%# Eval("SiteName") %></a> </ItemTemplate>
    </asp:Repeater>
</asp:Content>
