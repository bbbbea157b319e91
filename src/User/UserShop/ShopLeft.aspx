<%@ Page Language="C#" CodeFile="ShopLeft.aspx.cs" Inherits="User_UserShop_ShopLeft" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>店中店</title></head>
<body>
<form id="form1" runat="server">
<ul>
<li><a id="a1" runat="server">店铺首页</a></li>
<li><a id="a2" runat="server">商品列表</a></li>
<li><a id="a3" runat="server">关于本店</a></li>
</ul>
</form>
</body>
</html>
