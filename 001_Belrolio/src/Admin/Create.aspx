<%@ Page Language="C#" MasterPageFile="~/Admin/Admin1.Master" Inherits="Belrolio.Admin.Create" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="Belrolio.BLL.ProductCategory" SelectMethod="GetAllList" />
    <p><a href="Create.aspx">详情页</a> | <a href="Create.aspx?2">列表页</a> | <a href="Action.aspx?createindex">生成首页</a> | <a href="Action.aspx?createall">生成全部</a></p>
    <asp:Panel ID="Panel1" runat="server" Visible="false">
        <p>最新 <asp:TextBox ID="txtTopNew" runat="server" Text="100" /> 条 <asp:Button ID="btnNew" runat="server" Text="生成" OnClick="txtTopNew_Click" /></p>
        <p>更新日期从 <asp:TextBox ID="txtBeginDate" runat="server" /> 到 <asp:TextBox ID="txtEndDate" runat="server" /> <asp:Button ID="btnDate" runat="server" Text="生成" OnClick="btnDate_Click" /></p>
        <p>编号从 <asp:TextBox ID="txtBeginID" runat="server" /> 到 <asp:TextBox ID="txtEndID" runat="server" /> <asp:Button ID="btnID" runat="server" Text="生成" OnClick="btnID_Click" /></p>
        <p>栏目 <asp:DropDownList ID="ddlCategory" runat="server" DataSourceID="ObjectDataSource1" DataTextField="CategoryName" DataValueField="CategoryID" />
            <asp:Button ID="btnCategory" runat="server" Text="生成" OnClick="btnCategory_Click" /></p>
        <p><asp:Button ID="btnAll" runat="server" Text="生成所有详情页" OnClick="btnAll_Click" /></p>
    </asp:Panel>
    <asp:Panel ID="Panel2" runat="server" Visible="false">
        <p><asp:ListBox ID="lbCate" runat="server" SelectionMode="Multiple" Rows="10" DataSourceID="ObjectDataSource1" DataTextField="CategoryName" DataValueField="CategoryID" /></p>
        <p><asp:Button ID="btnCate" runat="server" Text="生成选定栏目" OnClick="btnCate_Click" />
            <asp:Button ID="btnCateAll" runat="server" Text="生成所有栏目" OnClick="btnCateAll_Click" /></p>
    </asp:Panel>
</asp:Content>
