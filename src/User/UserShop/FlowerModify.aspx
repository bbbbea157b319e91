<%@ Page Language="C#" CodeFile="FlowerModify.aspx.cs" Inherits="User_UserShop_FlowerModify" %>
<%@ Register Src="UserShopTop.ascx" TagName="Top" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>修改花材</title></head>
<body>
<form id="form1" runat="server">
<uc:Top ID="Top1" runat="server" />
<h3><asp:Label ID="LblSiteName" runat="server" /> 修改花材</h3>
<asp:HiddenField ID="hfID" runat="server" />
<p>花材名称: <asp:TextBox ID="txtName" runat="server" ReadOnly="true" /></p>
<p>价格: <asp:TextBox ID="txtPrice" runat="server" /></p>
<asp:RadioButtonList ID="rdoUserPrice" runat="server" AutoPostBack="true" RepeatDirection="Horizontal" OnSelectedIndexChanged="rdoUserPrice_SelectedIndexChanged">
<asp:ListItem Value="0" Selected="True">统一会员价</asp:ListItem><asp:ListItem Value="1">按会员组定价</asp:ListItem>
</asp:RadioButtonList>
<p id="userP" runat="server">会员价: <asp:TextBox ID="userPrice" runat="server" /></p>
<div id="divGroup" runat="server" visible="false">
<asp:Repeater ID="repGroup" runat="server"><ItemTemplate>
<p><%# Eval("GroupName") %>: <asp:HiddenField ID="groupID" runat="server" Value='<%# Eval("GroupID") %>' /><asp:TextBox ID="GroupPrice" runat="server" /></p>
</ItemTemplate></asp:Repeater>
</div>
<p>预订价: <asp:TextBox ID="txtBookPrice" runat="server" /> 提前预订天数: <asp:TextBox ID="txtBookDay" runat="server" /></p>
<p>节日价: <asp:TextBox ID="txtDayPrice" runat="server" /> 节日期间: <asp:TextBox ID="CheckInDate" runat="server" /> 至 <asp:TextBox ID="CheckOutDate" runat="server" /></p>
<p>当前节日期间: <span id="serverdate" runat="server"></span> 至 <input type="text" id="CheckOut" runat="server" readonly="readonly" /></p>
<asp:Button ID="EBtnSubmit" runat="server" Text="保存" OnClick="EBtnSubmit_Click" />
</form>
</body>
</html>
