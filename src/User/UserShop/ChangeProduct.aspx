<%@ Page Language="C#" CodeFile="ChangeProduct.aspx.cs" Inherits="User_UserShop_ChangeProduct" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>交换商品</title></head>
<body>
<form id="form1" runat="server">
<asp:HiddenField ID="HiddenUserID" runat="server" /><asp:HiddenField ID="HiddenPUserID" runat="server" />
<asp:HiddenField ID="HiddenLock" runat="server" /><asp:HiddenField ID="HiddenLock2" runat="server" />
<asp:HiddenField ID="user1Change" runat="server" /><asp:HiddenField ID="user2Change" runat="server" />
<asp:HiddenField ID="HiddenExState" runat="server" /><asp:HiddenField ID="HiddenExID" runat="server" /><asp:HiddenField ID="HiddenMenu" runat="server" />
<h3><asp:Label ID="LabelU1" runat="server" /> 与 <asp:Label ID="LabelU2" runat="server" /> 交换商品</h3>
<div id="User1" runat="server">
<p><asp:Label ID="LabelUser1" runat="server" /> <asp:Label ID="LabelUser2" runat="server" /> <asp:Label ID="LabelUser3" runat="server" /> <asp:Label ID="LabelUser4" runat="server" /></p>
<p><asp:LinkButton ID="LinkUser1" runat="server" Text="同意交换" OnClick="LinkUser1_Click" /> <asp:LinkButton ID="LinkUser2" runat="server" Text="拒绝交换" OnClick="LinkUser2_Click" />
<asp:LinkButton ID="LinkUser3" runat="server" Text="锁定商品" OnClick="LinkUser3_Click" /> <asp:LinkButton ID="LinkUser4" runat="server" Text="解除锁定" OnClick="LinkUser4_Click" /></p>
</div>
<div id="PUser1" runat="server">
<p><asp:Label ID="LabelPUser1" runat="server" /> <asp:Label ID="LabelPUser2" runat="server" /> <asp:Label ID="LabelPUser3" runat="server" /> <asp:Label ID="LabelPUser4" runat="server" /></p>
<p><asp:LinkButton ID="LinkPUser1" runat="server" Text="同意交换" OnClick="LinkPUser1_Click" /> <asp:LinkButton ID="LinkPUser2" runat="server" Text="拒绝交换" OnClick="LinkPUser2_Click" />
<asp:LinkButton ID="LinkPUser3" runat="server" Text="锁定商品" OnClick="LinkPUser3_Click" /> <asp:LinkButton ID="LinkPUser4" runat="server" Text="解除锁定" OnClick="LinkPUser4_Click" /></p>
</div>
<h4><asp:Label ID="Label3" runat="server" /> 交换的商品</h4>
<asp:GridView ID="GridView2" runat="server" AutoGenerateColumns="false" OnRowCommand="Lnk_Click">
<Columns>
<asp:BoundField DataField="prodID" HeaderText="ID" ReadOnly="true" />
<asp:BoundField DataField="prodName" HeaderText="商品" ReadOnly="true" />
<asp:BoundField DataField="Price" HeaderText="价格" ReadOnly="true" />
<asp:TemplateField HeaderText="数量">
<ItemTemplate><asp:LinkButton ID="LinkButton2" runat="server" OnClick="LinkButton2_Click" Text='<%# Eval("Num") %>' /> <asp:LinkButton ID="LinkDel" runat="server" CommandName="Del" CommandArgument='<%# Eval("P_ID") %>' Text="删除" /></ItemTemplate>
<EditItemTemplate><asp:TextBox ID="TextBox1" runat="server" Text='<%# Eval("Num") %>' Width="50" /> <asp:Button ID="Button5" runat="server" Text="确定" OnClick="Button5_Click" /></EditItemTemplate>
</asp:TemplateField>
</Columns>
</asp:GridView>
<p><asp:Label ID="Label1" runat="server" /></p>
<div id="Div1" runat="server">
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="5" OnPageIndexChanging="Egv_PageIndexChanging" OnRowDeleting="GridView1_RowDeleting">
<Columns><asp:TemplateField HeaderText="商品"><ItemTemplate>
<asp:CheckBox ID="chkSel1" runat="server" /> <asp:Label ID="Label1a" runat="server" Text='<%# Eval("ID") %>' /> <asp:Label ID="Label2a" runat="server" Text='<%# Eval("Proname") %>' /> ¥<asp:Label ID="Label3a" runat="server" Text='<%# Eval("LinPrice") %>' />
</ItemTemplate></asp:TemplateField></Columns>
</asp:GridView>
<asp:Button ID="Button3" runat="server" Text="添加交换商品" OnClick="Button1_Click" /></div>
<h4><asp:Label ID="Label4" runat="server" /> 交换的商品</h4>
<asp:GridView ID="GridView4" runat="server" AutoGenerateColumns="false" OnRowCommand="Lnk_Click2">
<Columns>
<asp:BoundField DataField="prodID" HeaderText="ID" ReadOnly="true" />
<asp:BoundField DataField="prodName" HeaderText="商品" ReadOnly="true" />
<asp:BoundField DataField="Price" HeaderText="价格" ReadOnly="true" />
<asp:TemplateField HeaderText="数量">
<ItemTemplate><asp:LinkButton ID="LinkButton4" runat="server" OnClick="LinkButton4_Click" Text='<%# Eval("Num") %>' /> <asp:LinkButton ID="LinkDel" runat="server" CommandName="Del" CommandArgument='<%# Eval("P_ID") %>' Text="删除" /></ItemTemplate>
<EditItemTemplate><asp:TextBox ID="TextBox1" runat="server" Text='<%# Eval("Num") %>' Width="50" /> <asp:Button ID="Button6" runat="server" Text="确定" OnClick="Button6_Click" /></EditItemTemplate>
</asp:TemplateField>
</Columns>
</asp:GridView>
<p><asp:Label ID="Label2" runat="server" /></p>
<div id="Div2" runat="server">
<asp:GridView ID="GridView3" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="5" OnPageIndexChanging="GridView3_PageIndexChanging" OnRowDeleting="GridView1_RowDeleting">
<Columns><asp:TemplateField HeaderText="商品"><ItemTemplate>
<asp:CheckBox ID="chkSel3" runat="server" /> <asp:Label ID="Label1a" runat="server" Text='<%# Eval("ID") %>' /> <asp:Label ID="Label2a" runat="server" Text='<%# Eval("Proname") %>' /> ¥<asp:Label ID="Label3a" runat="server" Text='<%# Eval("LinPrice") %>' />
</ItemTemplate></asp:TemplateField></Columns>
</asp:GridView>
<asp:Button ID="Button4" runat="server" Text="添加交换商品" OnClick="Button1_Click" /></div>
<h4>对话</h4>
<asp:Repeater ID="Repeater1" runat="server"><ItemTemplate>
<p><%# getname(Eval("UserID")) %> (<%# Eval("AddTime") %>): <%# HttpUtility.HtmlEncode(Eval("TContent").ToString()) %></p>
</ItemTemplate></asp:Repeater>
<p>共 <asp:Label ID="Allnum" runat="server" /> 条 <asp:Label ID="Toppage" runat="server" /> <asp:Label ID="Nextpage" runat="server" /> <asp:Label ID="Downpage" runat="server" /> <asp:Label ID="Endpage" runat="server" />
页次 <asp:Label ID="Nowpage" runat="server" />/<asp:Label ID="PageSize" runat="server" />页 每页 <asp:Label ID="pagess" runat="server" /> 条 <asp:DropDownList ID="DropDownList1" runat="server" /></p>
<p><asp:TextBox ID="TextBox2" runat="server" TextMode="MultiLine" /> <asp:Button ID="Button1" runat="server" Text="发送" OnClick="Button1_Click1" /></p>
</form>
</body>
</html>
