<%@ Page Language="C#" CodeFile="SelectFlower.aspx.cs" Inherits="User_UserShop_SelectFlower" %>
<%@ Register Src="UserShopTop.ascx" TagName="Top" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>选择花材</title></head>
<body>
<form id="form1" runat="server">
<uc:Top ID="Top1" runat="server" />
<table border="1">
<tr><th>图片</th><th>花材名称</th><th>价格</th><th>会员价</th></tr>
<asp:Repeater ID="Pagetable" runat="server"><ItemTemplate>
<tr><td><%# getproimg(Eval("Flo_Pic").ToString()) %></td><td><%# Eval("Flo_Name") %></td><td><%# Eval("Flo_Price") %></td><td><%# GetUserPrice(Eval("Flo_UserPrice").ToString(), Eval("Flo_UserType").ToString()) %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<p>共 <asp:Label ID="Allnum" runat="server" /> 条 <asp:Label ID="Toppage" runat="server" /> <asp:Label ID="Nextpage" runat="server" /> <asp:Label ID="Downpage" runat="server" /> <asp:Label ID="Endpage" runat="server" />
页次 <asp:Label ID="Nowpage" runat="server" />/<asp:Label ID="PageSize" runat="server" />页
每页 <asp:TextBox ID="txtPage" runat="server" AutoPostBack="true" OnTextChanged="txtPage_TextChanged" Width="30" /> 条
转到 <asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" /> 页</p>
<asp:Button ID="Button2" runat="server" Text="关闭" OnClick="Button2_Click" />
</form>
</body>
</html>
