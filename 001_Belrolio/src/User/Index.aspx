<%@ Page Language="C#" MasterPageFile="~/User/User.Master" Inherits="Belrolio.User.Index" Title="会员中心" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>会员中心</h3>
    <p>用户名：<%: CurrentUser.UserName %></p>
    <p>Email：<%: CurrentUser.Email %></p>
    <p>积分：<%= CurrentUser.Balance %></p>
    <p>登录次数：<%= CurrentUser.LoginTimes %></p>
    <p>最后登录：<%= CurrentUser.LastLoginTime %> <%: CurrentUser.LastLoginIP %></p>
    <p>注册时间：<%= CurrentUser.RegTime %></p>
</asp:Content>
