<%@ Page Language="C#" MasterPageFile="~/Admin/Admin1.Master" Inherits="Belrolio.Admin.Edit" ValidateRequest="false" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="Belrolio.BLL.ProductCategory" SelectMethod="GetAllList" />
    <table>
        <tr><td>标题</td><td><asp:TextBox ID="txtTitle" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtTitle" ErrorMessage="请填写标题" /></td></tr>
        <tr><td>栏目</td><td><asp:DropDownList ID="ddlCategory" runat="server" DataSourceID="ObjectDataSource1" DataTextField="CategoryName" DataValueField="CategoryID" /></td></tr>
        <tr><td>类型</td><td><asp:RadioButtonList ID="rblIsAsk" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="0" Selected="True">出售</asp:ListItem><asp:ListItem Value="1">求购</asp:ListItem></asp:RadioButtonList></td></tr>
        <tr><td>演示地址</td><td><asp:TextBox ID="txtURL" runat="server" /></td></tr>
        <tr><td>系统标签</td><td><asp:Label ID="lblSysTags" runat="server" /></td></tr>
        <tr><td>标签</td><td><asp:TextBox ID="txtTags" runat="server" /> (空格分隔)</td></tr>
        <tr><td>已有图片</td><td><asp:TextBox ID="txtImgURL" runat="server" /> 说明 <asp:TextBox ID="txtImgDesc" runat="server" /></td></tr>
        <tr><td>上传图片</td><td><input type="file" name="file1" /> 说明 <input type="text" name="filedesc_1" /><br />
            <input type="file" name="file2" /> 说明 <input type="text" name="filedesc_2" /><br />
            <input type="file" name="file3" /> 说明 <input type="text" name="filedesc_3" /></td></tr>
        <tr><td>价格</td><td><asp:TextBox ID="txtPrice" runat="server" Text="0" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtPrice" ErrorMessage="请填写价格" /></td></tr>
        <tr><td>QQ</td><td><asp:TextBox ID="txtQQ" runat="server" /></td></tr>
        <tr><td>Email</td><td><asp:TextBox ID="txtMail" runat="server" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtMail" ErrorMessage="Email格式不正确"
                ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" /></td></tr>
        <tr><td>电话</td><td><asp:TextBox ID="txtTel" runat="server" /></td></tr>
        <tr><td>下载地址</td><td><input type="text" name="txtDownURL" value="<%=Server.HtmlEncode(model.DownURL) %>" /></td></tr>
        <tr><td>状态</td><td><asp:DropDownList ID="ddlStatus" runat="server">
            <asp:ListItem Value="-1">未审核</asp:ListItem><asp:ListItem Value="0" Selected="True">发布</asp:ListItem>
            <asp:ListItem Value="1">推荐</asp:ListItem><asp:ListItem Value="2">精品</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td>IP限制</td><td><asp:RadioButtonList ID="rblSellType" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="0" Selected="True">否</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem></asp:RadioButtonList></td></tr>
        <tr><td>积分兑换</td><td><asp:RadioButtonList ID="rblIsFree" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="0" Selected="True">否</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem></asp:RadioButtonList></td></tr>
        <tr><td>介绍</td><td><textarea name="description" rows="10" cols="80"><%=Server.HtmlEncode(model.Description) %></textarea></td></tr>
        <tr><td></td><td><asp:Button ID="btnAdd" runat="server" Text="保存" OnClick="btnAdd_Click" /></td></tr>
    </table>
</asp:Content>
