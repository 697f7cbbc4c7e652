<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="Belrolio.Add2" Title="发布求购" ValidateRequest="false" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>发布求购</h3>
    <p>标题：<asp:TextBox ID="txtTitle" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtTitle" ErrorMessage="请输入标题！" /></p>
    <p>分类：<asp:DropDownList ID="ddlCategory" runat="server" DataSourceID="ObjectDataSource1" DataTextField="CategoryName" DataValueField="CategoryID" />
        <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="Belrolio.BLL.ProductCategory" SelectMethod="GetVisibleList" /></p>
    <p>参考地址：<asp:TextBox ID="txtURL" runat="server" /></p>
    <p>需求说明：<textarea name="description" rows="8" cols="60"></textarea></p>
    <p>预算：<asp:TextBox ID="txtPrice" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtPrice" ErrorMessage="请输入价格！" /></p>
    <p>QQ：<asp:TextBox ID="txtQQ" runat="server" /> Email：<asp:TextBox ID="txtMail" runat="server" /> 电话：<asp:TextBox ID="txtTel" runat="server" /></p>
    <p>系统标签：<asp:Label ID="lblSysTags" runat="server" /></p>
    <p>标签：<asp:TextBox ID="txtTags" runat="server" /> (用空格或逗号分隔)</p>
    <p><asp:Button ID="btnAdd" runat="server" Text="发布" OnClick="btnAdd_Click" /></p>
</asp:Content>
