<%@ Page Language="C#" CodeFile="ApplicationPro.aspx.cs" Inherits="User_UserShop_ApplicationPro" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>申请交换商品</title></head>
<body>
<form id="form1" runat="server">
<asp:HiddenField ID="HiddenUserID" runat="server" />
<asp:HiddenField ID="HiddenPUserID" runat="server" />
<h3>申请交换商品</h3>
<h4><asp:Label ID="LabelU1" runat="server" /> 的商品</h4>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="5" OnPageIndexChanging="Egv_PageIndexChanging" OnRowDeleting="GridView1_RowDeleting">
<Columns><asp:TemplateField HeaderText="商品"><ItemTemplate>
<asp:CheckBox ID="chkSel1" runat="server" /> <asp:Label ID="Label1a" runat="server" Text='<%# Eval("ID") %>' /> <asp:Label ID="Label2a" runat="server" Text='<%# Eval("Proname") %>' /> ¥<asp:Label ID="Label3a" runat="server" Text='<%# Eval("LinPrice") %>' />
</ItemTemplate></asp:TemplateField></Columns>
</asp:GridView>
<asp:Button ID="Button3" runat="server" Text="添加交换商品" OnClick="Button3_Click" />
<asp:GridView ID="GridView2" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundField DataField="prodID" HeaderText="ID" ReadOnly="true" />
<asp:BoundField DataField="prodName" HeaderText="商品" ReadOnly="true" />
<asp:BoundField DataField="Price" HeaderText="价格" ReadOnly="true" />
<asp:TemplateField HeaderText="数量">
<ItemTemplate><asp:LinkButton ID="LinkButton2" runat="server" OnClick="LinkButton2_Click" Text='<%# Eval("Num") %>' /> <asp:LinkButton ID="LinkButton3" runat="server" OnClick="LinkButton3_Click" Text="删除" /></ItemTemplate>
<EditItemTemplate><asp:TextBox ID="TextBox1" runat="server" Text='<%# Eval("Num") %>' Width="50" /> <asp:Button ID="Button5" runat="server" Text="确定" OnClick="Button5_Click" /></EditItemTemplate>
</asp:TemplateField>
</Columns>
</asp:GridView>
<p><asp:Label ID="Label1" runat="server" /></p>
<h4><asp:Label ID="LabelU2" runat="server" /> 的商品</h4>
<asp:GridView ID="GridView3" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="5" OnPageIndexChanging="GridView3_PageIndexChanging" OnRowDeleting="GridView1_RowDeleting">
<Columns><asp:TemplateField HeaderText="商品"><ItemTemplate>
<asp:CheckBox ID="chkSel3" runat="server" /> <asp:Label ID="Label1a" runat="server" Text='<%# Eval("ID") %>' /> <asp:Label ID="Label2a" runat="server" Text='<%# Eval("Proname") %>' /> ¥<asp:Label ID="Label3a" runat="server" Text='<%# Eval("LinPrice") %>' />
</ItemTemplate></asp:TemplateField></Columns>
</asp:GridView>
<asp:Button ID="Button4" runat="server" Text="添加交换商品" OnClick="Button4_Click" />
<asp:GridView ID="GridView4" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundField DataField="prodID" HeaderText="ID" ReadOnly="true" />
<asp:BoundField DataField="prodName" HeaderText="商品" ReadOnly="true" />
<asp:BoundField DataField="Price" HeaderText="价格" ReadOnly="true" />
<asp:TemplateField HeaderText="数量">
<ItemTemplate><asp:LinkButton ID="LinkButton4" runat="server" OnClick="LinkButton4_Click" Text='<%# Eval("Num") %>' /> <asp:LinkButton ID="LinkButton5" runat="server" OnClick="LinkButton5_Click" Text="删除" /></ItemTemplate>
<EditItemTemplate><asp:TextBox ID="TextBox1" runat="server" Text='<%# Eval("Num") %>' Width="50" /> <asp:Button ID="Button6" runat="server" Text="确定" OnClick="Button6_Click" /></EditItemTemplate>
</asp:TemplateField>
</Columns>
</asp:GridView>
<p><asp:Label ID="Label2" runat="server" /></p>
<p><asp:CheckBox ID="CheckBox1" runat="server" Text="允许对话" /> <asp:Button ID="Button2" runat="server" Text="提交交换申请" OnClick="Button2_Click" /></p>
</form>
</body>
</html>
