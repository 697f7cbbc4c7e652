<%@ Page Language="C#" Inherits="Belrolio.UI.AdminBasePage" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>后台管理</title>
</head>
<body>
    <div style="float:left;width:160px">
        <a href="Main.aspx" target="main">后台首页</a><br />
        <a href="List.aspx" target="main">源码管理</a><br />
        <a href="Edit.aspx" target="main">添加源码</a><br />
        <a href="Class.aspx" target="main">分类管理</a><br />
        <a href="Tags.aspx" target="main">标签管理</a><br />
        <a href="Create.aspx" target="main">生成静态页</a><br />
        <a href="FreeList.aspx" target="main">免费兑换</a><br />
        <a href="SearchRecord.aspx" target="main">搜索记录</a><br />
        <a href="EffectsList.aspx" target="main">推广记录</a><br />
        <a href="OrderList.aspx" target="main">订单管理</a><br />
        <a href="UserList.aspx" target="main">会员管理</a><br />
        <a href="announce.aspx" target="main">网站公告</a><br />
        <a href="link.aspx" target="main">友情链接</a><br />
        <a href="adminname.aspx" target="main">管理员</a><br />
        <a href="Config.aspx" target="main">网站设置</a><br />
        <a href="PayConfig.aspx" target="main">支付设置</a><br />
        <a href="login.aspx?out" target="_top">退出</a>
    </div>
    <iframe name="main" src="Main.aspx" style="width:80%;height:600px;border:0"></iframe>
</body>
</html>
