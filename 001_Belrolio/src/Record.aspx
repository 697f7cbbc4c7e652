<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="Belrolio.Record" Title="我发布的信息" %>
<%@ Register Src="~/UserControl/BasicList.ascx" TagPrefix="uc" TagName="BasicList" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>我发布的信息</h3>
    <asp:Panel ID="Panel1" runat="server" Visible="false">您还没有发布任何信息！<a href="/Add.aspx">发布源码</a></asp:Panel>
    <asp:Panel ID="Panel2" runat="server">
        <ul><uc:BasicList ID="BasicList1" runat="server" /></ul>
    </asp:Panel>
</asp:Content>
