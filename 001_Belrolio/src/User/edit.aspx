<%@ Page Language="C#" MasterPageFile="~/User/User.Master" Inherits="Belrolio.User.Edit" Title="编辑源码" ValidateRequest="false" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>编辑源码</h3>
    <p>标题：<asp:TextBox ID="txtTitle" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtTitle" ErrorMessage="请输入标题！" /></p>
    <p>分类：<asp:DropDownList ID="ddlCategory" runat="server" DataSourceID="ObjectDataSource1" DataTextField="CategoryName" DataValueField="CategoryID" />
        <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="Belrolio.BLL.ProductCategory" SelectMethod="GetVisibleList" /></p>
    <p>类型：<asp:RadioButtonList ID="rblIsAsk" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
            <asp:ListItem Value="0">出售</asp:ListItem>
            <asp:ListItem Value="1">求购</asp:ListItem>
        </asp:RadioButtonList></p>
    <p>演示地址：<asp:TextBox ID="txtURL" runat="server" /></p>
    <p>下载地址：<input type="text" name="txtDownURL" value="<%: model.DownURL %>" /></p>
    <p>介绍：<textarea name="description" rows="8" cols="60"><%: model.Description %></textarea></p>
    <p>价格：<asp:TextBox ID="txtPrice" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtPrice" ErrorMessage="请输入价格！" /></p>
    <p>QQ：<asp:TextBox ID="txtQQ" runat="server" /> 电话：<asp:TextBox ID="txtTel" runat="server" />
        Email：<asp:TextBox ID="txtMail" runat="server" />
        <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtMail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="Email格式不正确！" /></p>
    <p>标签：<asp:TextBox ID="txtTags" runat="server" /> (用空格或逗号分隔)</p>
    <p>已有图片：<asp:TextBox ID="txtImgURL" runat="server" Columns="60" /> 说明：<asp:TextBox ID="txtImgDesc" runat="server" Columns="30" /> (用|分隔，删去即不再使用)</p>
    <p>新图片1：<input type="file" name="file1" /> 说明：<input type="text" name="filedesc_1" /></p>
    <p>新图片2：<input type="file" name="file2" /> 说明：<input type="text" name="filedesc_2" /></p>
    <p><asp:Button ID="btnAdd" runat="server" Text="保存" OnClick="btnAdd_Click" /></p>
</asp:Content>
