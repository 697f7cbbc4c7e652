<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="Belrolio.Free" Title="免费获取" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>推广免费获取：<asp:Label ID="Label1" runat="server" /></h3>
    <p>所需积分：<asp:Label ID="Label2" runat="server" />（每有一位访客通过您的推广链接访问，您得1个积分）</p>
    <asp:Panel ID="GetCode" runat="server" Visible="false">
        <p>登录或注册后获取推广代码（帐号不存在时自动注册）</p>
        <p>用户名：<asp:TextBox ID="txtUserName" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtUserName" ErrorMessage="请输入用户名！" /></p>
        <p>密码：<asp:TextBox ID="txtPassWord" runat="server" TextMode="Password" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtPassWord" ErrorMessage="请输入密码！" /></p>
        <p>确认密码：<asp:TextBox ID="txtPassWord2" runat="server" TextMode="Password" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtPassWord2" ErrorMessage="请再次输入密码！" />
            <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtPassWord2" ControlToCompare="txtPassWord" ErrorMessage="两次输入的密码不一致！" /></p>
        <p><asp:Button ID="btPay" runat="server" Text="获取推广代码" OnClick="btPay_Click" /></p>
    </asp:Panel>
    <asp:Panel ID="EffectsCode" runat="server" Visible="false">
        <p>复制下面的推广文字发到论坛、博客或QQ群：</p>
        <asp:TextBox ID="TextBox1" runat="server" TextMode="MultiLine" Rows="8" Columns="70" />
    </asp:Panel>
</asp:Content>
