<%@ Page Language="C#" CodeFile="StoreOrder.aspx.cs" Inherits="User_UserShop_StoreOrder" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>订单信息</title></head>
<body>
<form id="form1" runat="server">
<asp:HiddenField ID="orderID" runat="server" />
<h3><asp:Label ID="Label1" runat="server" /></h3>
<table border="1">
<tr><td>订单状态</td><td><asp:Label ID="OrderStatus" runat="server" /></td><td>付款状态</td><td><asp:Label ID="Paymentstatus" runat="server" /></td><td>物流状态</td><td><asp:Label ID="StateLogistics" runat="server" /></td></tr>
<tr><td>需要发票</td><td><asp:Label ID="Invoiceneeds" runat="server" /></td><td>已评审</td><td><asp:Label ID="Developedvotes" runat="server" /></td><td>下单时间</td><td><asp:Label ID="adddate" runat="server" /> (<asp:Label ID="addtime" runat="server" />)</td></tr>
<tr><td>会员</td><td><asp:Label ID="Rename" runat="server" /></td><td>收货人</td><td><asp:Label ID="Reuser" runat="server" /></td><td>Email</td><td><asp:Label ID="Email" runat="server" /></td></tr>
<tr><td>订花人</td><td><asp:Label ID="lblDinName" runat="server" /> <asp:Label ID="lblSex" runat="server" /></td><td>电话</td><td><asp:Label ID="Phone" runat="server" /></td><td>手机</td><td><asp:Label ID="Mobile" runat="server" /></td></tr>
<tr><td>收花人</td><td><asp:Label ID="Reusers" runat="server" /> <asp:Label ID="lblDinSex" runat="server" /></td><td>电话</td><td><asp:Label ID="lblDinPhone" runat="server" /></td><td>手机</td><td><asp:Label ID="lblDinMobile" runat="server" /></td></tr>
<tr><td>地区</td><td><asp:Label ID="Jiedao" runat="server" /></td><td>地址</td><td><asp:Label ID="txtAdd" runat="server" /></td><td>发票抬头</td><td><asp:Label ID="Invoice" runat="server" /> <span id="tip" runat="server"></span></td></tr>
<tr><td>祝福语</td><td><span id="FloLan" runat="server"></span></td><td>卡片</td><td><span id="spOther" runat="server"></span></td><td>送达时间</td><td><asp:Label ID="Deliverytime" runat="server" /></td></tr>
<tr><td>备注</td><td><asp:Label ID="lblShopD" runat="server" /></td><td>价格</td><td><span id="spPrice" runat="server"></span> <span id="spQue" runat="server"></span></td><td>参考图片</td><td><span id="spFlo" runat="server"></span></td></tr>
</table>
<p>商品金额: <asp:Label ID="Label29" runat="server" /> 配送费用: <asp:Label ID="Label30" runat="server" /> 订单加收: <asp:Label ID="Label2" runat="server" /> 合计: <asp:Label ID="Label31" runat="server" /> 已付款: <asp:Label ID="Label28" runat="server" /></p>
<p><asp:Button ID="Button4" runat="server" /> <asp:Button ID="Button2" runat="server" /> <asp:Button ID="Button3" runat="server" /> <asp:Button ID="Button9" runat="server" /> <asp:Button ID="Button7" runat="server" /> <asp:Button ID="btn3" runat="server" Text="作废" /></p>
<p><asp:Button ID="Button13" runat="server" OnClick="Button13_Click" /> <asp:Button ID="Button5" runat="server" Text="回到未确认" OnClick="Button5_Click" />
<asp:Button ID="Button11" runat="server" Text="已评审" OnClick="Button11_Click" /> <asp:Button ID="Button6" runat="server" Text="搁置" OnClick="Button6_Click" />
<asp:Button ID="Button12" runat="server" Text="删除" OnClick="Button12_Click" OnClientClick="return confirm('删除这个订单？');" /> <asp:Button ID="Button10" runat="server" Text="服务单" OnClick="Button10_Click" /></p>
</form>
</body>
</html>
