<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="Belrolio.Search" %>
<%@ Register Src="~/UserControl/List.ascx" TagPrefix="uc" TagName="List" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>搜索结果</h2>
    <uc:List ID="List1" runat="server" />
    <div class="pager"><%=PageStr %></div>
</asp:Content>
