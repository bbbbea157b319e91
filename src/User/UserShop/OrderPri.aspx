<%@ Page Language="C#" CodeFile="OrderPri.aspx.cs" Inherits="User_UserShop_OrderPri" %>
<%@ Register Src="UserShopTop.ascx" TagName="Top" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>个性订单</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<uc:Top ID="Top1" runat="server" />
<h3>个性订单</h3>
<h4>订花人</h4>
<p>姓名: <asp:TextBox ID="ordername" runat="server" /> <asp:RadioButtonList ID="rdlSex" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Selected="True">先生</asp:ListItem><asp:ListItem>女士</asp:ListItem></asp:RadioButtonList></p>
<p>电话: <asp:TextBox ID="phonenumber" runat="server" /> 手机: <asp:TextBox ID="Mobile" runat="server" /></p>
<h4>收花人</h4>
<p>姓名: <asp:TextBox ID="ordername2" runat="server" /> <asp:RadioButtonList ID="rblS" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Selected="True">先生</asp:ListItem><asp:ListItem>女士</asp:ListItem></asp:RadioButtonList></p>
<p>电话: <asp:TextBox ID="phone" runat="server" /> 手机: <asp:TextBox ID="BMbile" runat="server" /></p>
<p>地区: <input type="text" id="address" runat="server" /> 地址: <asp:TextBox ID="floAdd" runat="server" /></p>
<p>同城: <select id="IsMi" runat="server"><option value="1">同城</option><option value="0">非同城(加收20元)</option></select></p>
<h4>送花</h4>
<p>送达日期: <asp:TextBox ID="txtDate" runat="server" /></p>
<asp:RadioButtonList ID="rbtime" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">上午</asp:ListItem><asp:ListItem Value="2">下午</asp:ListItem><asp:ListItem Value="3">定点服务</asp:ListItem><asp:ListItem Value="4">急速送达</asp:ListItem></asp:RadioButtonList>
<p>定点服务时间: <asp:TextBox ID="txtTime" runat="server" /></p>
<asp:RadioButtonList ID="rdb" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">市内送货</asp:ListItem><asp:ListItem Value="1">市外快递(20元)</asp:ListItem><asp:ListItem Value="2">市外邮寄(40元)</asp:ListItem></asp:RadioButtonList>
<p>发票: <select id="IsTic" runat="server"><option value="1">不需要</option><option value="0">需要</option></select> 抬头: <asp:TextBox ID="txtf" runat="server" /></p>
<p>祝福语: <textarea id="zen" runat="server" rows="3" cols="40"></textarea></p>
<p>卡片署名: <textarea id="other" runat="server" rows="2" cols="40"></textarea></p>
<p>备注: <textarea id="Remark" runat="server" rows="3" cols="40"></textarea></p>
<p>价格: <asp:TextBox ID="txtPrice" runat="server" /></p>
<p>参考图片: <asp:FileUpload ID="FileUpload1" runat="server" /></p>
<asp:Button ID="btn" runat="server" Text="提交订单" OnClick="btn_Click" />
</form>
</body>
</html>
