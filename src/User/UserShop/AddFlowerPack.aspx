<%@ Page Language="C#" CodeFile="AddFlowerPack.aspx.cs" Inherits="User_UserShop_AddFlowerPack" %>
<%@ Register Src="UserShopTop.ascx" TagName="Top" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>包装</title></head>
<body>
<form id="form1" runat="server">
<uc:Top ID="Top1" runat="server" />
<h3><asp:Label ID="LblSiteName" runat="server" /> <span id="li" runat="server"></span></h3>
<asp:HiddenField ID="hfid" runat="server" />
<p>包装名称: <asp:TextBox ID="paname" runat="server" /></p>
<p>价格: <asp:TextBox ID="txtprice" runat="server" /></p>
<p>备注: <asp:TextBox ID="remark" runat="server" TextMode="MultiLine" /></p>
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
</form>
</body>
</html>
