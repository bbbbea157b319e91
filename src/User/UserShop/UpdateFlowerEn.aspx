<%@ Page Language="C#" CodeFile="UpdateFlowerEn.aspx.cs" Inherits="User_UserShop_UpdateFlowerEn" %>
<%@ Register Src="UserShopTop.ascx" TagName="Top" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>花材供应</title></head>
<body>
<form id="form1" runat="server">
<uc:Top ID="Top1" runat="server" />
<h3><asp:Label ID="LblSiteName" runat="server" /> 花材供应</h3>
<h4>主花材</h4>
<asp:Repeater ID="repter" runat="server"><ItemTemplate>
<p><asp:HiddenField ID="hffid" runat="server" Value='<%# Eval("FID") %>' /><asp:HiddenField ID="txtprice" runat="server" Value='<%# Eval("Flo_Price") %>' />
<%# Eval("Flo_Name") %> ¥<%# Eval("Flo_Price") %> <asp:CheckBox ID="chbox" runat="server" Text="能提供" Checked='<%# GetChec(Eval("isEnougth").ToString()) %>' /></p>
</ItemTemplate></asp:Repeater>
<h4>配花材</h4>
<asp:Repeater ID="reppei" runat="server"><ItemTemplate>
<p><asp:HiddenField ID="hffid" runat="server" Value='<%# Eval("FID") %>' /><asp:HiddenField ID="txtprice" runat="server" Value='<%# Eval("Flo_Price") %>' />
<%# Eval("Flo_Name") %> ¥<%# Eval("Flo_Price") %> <asp:CheckBox ID="chbox" runat="server" Text="能提供" Checked='<%# GetChec(Eval("isEnougth").ToString()) %>' /></p>
</ItemTemplate></asp:Repeater>
<asp:Button ID="btn" runat="server" Text="保存" OnClick="btn_Click" />
</form>
</body>
</html>
