<%@ Control Language="C#" CodeFile="UserShopTop.ascx.cs" Inherits="User_UserShop_WebUserControlTop" %>
<div>
<a href="FlowerManage.aspx">花材管理</a> | <a href="UpdateFlowerEn.aspx">花材供应</a> | <a href="SelectFlower.aspx">可选花材</a> |
<a href="AddFlowerPack.aspx">添加包装</a> | <a href="FloGoodsManage.aspx">商品管理</a> | <a href="OrderPri.aspx">个性订单</a> | <a href="ShopLeft.aspx">店铺空间</a>
</div>
