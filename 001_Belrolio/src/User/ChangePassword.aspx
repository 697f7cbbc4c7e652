<%@ Page Language="C#" MasterPageFile="~/User/User.Master" Inherits="Belrolio.User.ChangePassword" Title="修改密码" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>修改密码</h3>
    <p>旧密码：<asp:TextBox ID="txtOldPass" runat="server" TextMode="Password" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtOldPass" ErrorMessage="请输入旧密码！" /></p>
    <p>新密码：<asp:TextBox ID="txtNewPass" runat="server" TextMode="Password" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtNewPass" ErrorMessage="请输入新密码！" /></p>
    <p>确认新密码：<asp:TextBox ID="txtNewPass2" runat="server" TextMode="Password" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtNewPass2" ErrorMessage="请再次输入新密码！" />
        <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtNewPass2" ControlToCompare="txtNewPass" ErrorMessage="两次输入的密码不一致！" /></p>
    <p><asp:Button ID="Button1" runat="server" Text="修改" OnClick="Button1_Click" /></p>
</asp:Content>
