<%@ Page Language="C#" CodeFile="SelfOrderFlowers.aspx.cs" Inherits="User_UserShop_SelfOrderFlowers" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>自助订花</title></head>
<body>
<form id="form1" runat="server">
<h3>自助订花</h3>
<asp:HiddenField ID="hf_uid" runat="server" />
<asp:HiddenField ID="hf_ids" runat="server" />
<asp:HiddenField ID="hf_nums" runat="server" />
<asp:HiddenField ID="hf_price" runat="server" />
<asp:HiddenField ID="hf_Url" runat="server" Value="/Store/StoreCart.aspx" />
<h4>主花材</h4>
<asp:Repeater ID="flo" runat="server"><ItemTemplate>
<p><img src="<%# GetImaUrl(Eval("Flo_Pic").ToString()) %>" alt="" width="60" height="45" /> <%# Eval("Flo_Name") %> ¥<%# Eval("Flo_Price") %>
数量 <input type="text" class="num" value="0" size="3" data-id="<%# Eval("ID") %>" data-price="<%# Eval("Flo_Price") %>" onchange="pick()" /></p>
</ItemTemplate></asp:Repeater>
<h4>配花材</h4>
<asp:Repeater ID="Repeater1" runat="server"><ItemTemplate>
<p><img src="<%# GetImaUrl(Eval("Flo_Pic").ToString()) %>" alt="" width="60" height="45" /> <%# Eval("Flo_Name") %> ¥<%# Eval("Flo_Price") %>
数量 <input type="text" class="num" value="0" size="3" data-id="<%# Eval("ID") %>" data-price="<%# Eval("Flo_Price") %>" onchange="pick()" /></p>
</ItemTemplate></asp:Repeater>
<p>祝福语: <textarea name="txt_Blessing" rows="3" cols="40"></textarea></p>
<p>合计: ¥<span id="total">0.00</span></p>
<asp:Button ID="btn" runat="server" Text="放入购物车" OnClick="btn_Click" />
</form>
<script type="text/javascript">
// 把每种花材的ID、数量与总价填入隐藏域
function pick() {
    var ids = [], nums = [], price = 0, boxes = document.querySelectorAll("input.num");
    for (var i = 0; i < boxes.length; i++) {
        var n = parseInt(boxes[i].value, 10) || 0;
        ids.push(boxes[i].getAttribute("data-id"));
        nums.push(n);
        price += n * parseFloat(boxes[i].getAttribute("data-price"));
    }
    document.getElementById("hf_ids").value = ids.join(",");
    document.getElementById("hf_nums").value = nums.join(",");
    document.getElementById("hf_price").value = price.toFixed(2);
    document.getElementById("total").innerHTML = price.toFixed(2);
}
</script>
</body>
</html>
