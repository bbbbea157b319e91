<%@ Page Language="C#" CodeFile="FloGoodsManage.aspx.cs" Inherits="User_UserShop_FloGoodsManage" %>
<%@ Register Src="UserShopTop.ascx" TagName="Top" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>鲜花商品管理</title></head>
<body>
<form id="form1" runat="server">
<uc:Top ID="Top1" runat="server" />
<h3><asp:Label ID="LblSiteName" runat="server" /> 鲜花商品管理</h3>
<table border="1">
<tr><th></th><th>ID</th><th>商品名称</th><th>价格</th><th>会员</th><th>操作</th></tr>
<asp:Repeater ID="Repeater1" runat="server"><ItemTemplate>
<tr><td><input type="checkbox" name="Item" value="<%# Eval("ID") %>" /></td><td><%# Eval("ID") %></td><td><%# Eval("GoodsName") %></td><td><%# Eval("Price") %></td><td><%# GetUserName(Eval("UserID").ToString()) %></td>
<td><a href="FloGoodsManage.aspx?menu=del&amp;id=<%# Eval("GroupID") %>" onclick="return confirm('删除这一组商品？');">删除</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Button ID="Button3" runat="server" Text="删除选中" OnClick="Button3_Click" />
</form>
</body>
</html>
