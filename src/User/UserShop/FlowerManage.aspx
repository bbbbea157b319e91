<%@ Page Language="C#" CodeFile="FlowerManage.aspx.cs" Inherits="User_UserShop_FlowerManage" %>
<%@ Register Src="UserShopTop.ascx" TagName="Top" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>花材管理</title></head>
<body>
<form id="form1" runat="server">
<uc:Top ID="Top1" runat="server" />
<h3><asp:Label ID="LblSiteName" runat="server" /> 花材管理</h3>
<asp:HiddenField ID="hfval" runat="server" />
<table border="1">
<tr><th>ID</th><th>花材名称</th><th>类型</th><th>分类</th><th>价格</th><th>操作</th></tr>
<asp:Repeater ID="repter" runat="server" OnItemCommand="repter_ItemCommand"><ItemTemplate>
<tr><td><%# Eval("ID") %></td><td><%# Eval("Flo_Name") %></td><td><%# GetTypes(Eval(GetParaType()).ToString()) %></td><td><%# GetClassname(Eval(GetPara()).ToString()) %></td><td><%# Eval("Flo_Price") %></td>
<td><asp:LinkButton ID="lbUpd" runat="server" CommandName="Upd" CommandArgument='<%# Eval("ID") %>'>修改</asp:LinkButton></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<p>共 <asp:Label ID="Allnum" runat="server" /> 条 <asp:Label ID="Toppage" runat="server" /> <asp:Label ID="Nextpage" runat="server" /> <asp:Label ID="Downpage" runat="server" /> <asp:Label ID="Endpage" runat="server" />
页次 <asp:Label ID="Nowpage" runat="server" />/<asp:Label ID="PageSize" runat="server" />页
每页 <asp:TextBox ID="txtPage" runat="server" AutoPostBack="true" OnTextChanged="txtPage_TextChanged" Width="30" /> 条
转到 <asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" /> 页</p>
<p>密码 <asp:TextBox ID="pass" runat="server" TextMode="Password" /> <asp:Button ID="btn" runat="server" Text="确定" OnClick="btn_Click" /></p>
</form>
</body>
</html>
