<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="Belrolio.Tags" %>
<%@ Register Src="~/UserControl/BasicList.ascx" TagPrefix="uc" TagName="BasicList" %>
<%@ Register Src="~/ascx/TagsList.ascx" TagPrefix="uc" TagName="TagsList" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Panel ID="Panel1" runat="server" Visible="false">
        <h2>标签</h2>
        <div><uc:TagsList ID="TagsList1" runat="server" /></div>
    </asp:Panel>
    <asp:Panel ID="Panel2" runat="server" Visible="false">
        <h2>相关源码</h2>
        <ul><uc:BasicList ID="BasicList1" runat="server" /></ul>
    </asp:Panel>
</asp:Content>
