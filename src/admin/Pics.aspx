<%@ Page Language="C#" AutoEventWireup="false" Inherits="Elbenor.Web.admin.Pics" %>
<%@ Import Namespace="Elbenor.Biz.Photography" %>
<!DOCTYPE html>
<html>
<head>
	<title>Admin: photos</title>
</head>
<body>
	<form id="frmPics" runat="server">
		<p>
			Category <asp:DropDownList id="cboDirs" AutoPostBack="true" OnSelectedIndexChanged="cboDirs_OnSelectedIndexChanged" runat="server" />
			Show <asp:DropDownList id="cboFilter" AutoPostBack="true" OnSelectedIndexChanged="cboDirs_OnSelectedIndexChanged" runat="server" />
			Per page <asp:DropDownList id="cboPager" AutoPostBack="true" OnSelectedIndexChanged="cboPager_OnSelectedIndexChanged" runat="server" />
			<asp:RadioButtonList id="rbView" runat="server" />
		</p>
		<asp:Repeater id="rptPager" OnItemCommand="rptPaging_OnCommand" runat="server">
			<HeaderTemplate><p><asp:LinkButton CommandName="back" Text="back" runat="server" /></HeaderTemplate>
			<ItemTemplate><asp:LinkButton id="pageNumber" CommandName="page" Text="<%# Container.DataItem %>" runat="server" /></ItemTemplate>
			<FooterTemplate><asp:LinkButton CommandName="next" Text="next" runat="server" /></p></FooterTemplate>
		</asp:Repeater>
		<asp:Repeater id="rptFilePics" OnItemCommand="rptFilePics_OnCommand" OnItemDataBound="rptFilePics_OnItemDataBound" runat="server">
			<ItemTemplate>
				<div class="pic">
					<asp:Image id="imgFilePic" ImageUrl='<%# "../" + Eval("ImageUrl") %>' AlternateText='<%# Eval("FileName") %>' runat="server" />
					<%# Eval("FileName") %>
					Name <asp:TextBox id="txtFileName" runat="server" />
					Keywords <asp:TextBox id="txtFileKeywords" runat="server" />
					<asp:CheckBox id="chkFileThumb" Text="thumbnail" runat="server" />
					<asp:Button CommandName="add" Text="Add" runat="server" />
				</div>
			</ItemTemplate>
		</asp:Repeater>
		<asp:Repeater id="rptCatPics" OnItemCommand="rptCatPics_OnCommand" OnItemDataBound="rptCatPics_OnItemDataBound" runat="server">
			<ItemTemplate>
				<div class="pic">
					<asp:Image id="imgCatPic" ImageUrl='<%# "../" + Eval("ImageUrl") %>' AlternateText='<%# Eval("FileName") %>' runat="server" />
					id <%# Eval("Id") %>
					Name <asp:TextBox id="txtCatName" Text='<%# Eval("Name") %>' runat="server" />
					Keywords <asp:TextBox id="txtCatKeywords" Text='<%# Eval("Description") %>' runat="server" />
					<asp:CheckBox id="chkCatThumb" Text="thumbnail" Checked='<%# (PhotoType) Eval("Type") == PhotoType.THUMB %>' runat="server" />
					Order <asp:TextBox id="txtOrder" Text='<%# Eval("Order") %>' runat="server" /> <asp:CompareValidator id="valOrder" ControlToValidate="txtOrder" Operator="DataTypeCheck" Type="Integer" Text="a whole number" EnableClientScript="false" runat="server" />
					Parent id <asp:TextBox id="txtCatParentId" runat="server" /> <asp:CompareValidator id="valCatParentId" ControlToValidate="txtCatParentId" Operator="DataTypeCheck" Type="Integer" Text="a whole number" EnableClientScript="false" runat="server" />
					<asp:CheckBox id="chkCatHome" Text="home" Checked='<%# Eval("ShowHome") %>' runat="server" />
					<asp:CheckBox id="chkCatPop" Text="popup" Checked='<%# Eval("SetDisplay") != null %>' runat="server" />
					Width <asp:TextBox id="txtCatWidth" Text='<%# Eval("SetDisplay.WindowWidth") %>' runat="server" /> <asp:CompareValidator id="valCatWidth" ControlToValidate="txtCatWidth" Operator="DataTypeCheck" Type="Integer" Text="a whole number" EnableClientScript="false" runat="server" />
					Height <asp:TextBox id="txtCatHeight" Text='<%# Eval("SetDisplay.WindowHeight") %>' runat="server" /> <asp:CompareValidator id="valCatHeight" ControlToValidate="txtCatHeight" Operator="DataTypeCheck" Type="Integer" Text="a whole number" EnableClientScript="false" runat="server" />
					<asp:Button CommandName="save" Text="Save" runat="server" />
					<asp:Button CommandName="delete" Text="Delete" runat="server" />
				</div>
			</ItemTemplate>
		</asp:Repeater>
	</form>
</body>
</html>
