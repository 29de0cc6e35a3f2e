<%@ Page Language="C#" AutoEventWireup="false" Inherits="Elbenor.Web.popups.PicBook" %>
<!DOCTYPE html>
<html>
<head>
	<title>Picture book</title>
	<script type="text/javascript" src="../ImageCursor.js"></script>
</head>
<body>
	<form id="frmPicBook" runat="server">
		<asp:Image id="imgMain" AlternateText="photograph" runat="server" />
		<asp:Label id="lblMain" runat="server" />
		<a id="lnkLeft" href="javascript:step(-1)">&lt;</a>
		<asp:Label id="lblPhotoPaging" runat="server" />
		<a id="lnkRight" href="javascript:step(1)">&gt;</a>
	</form>
</body>
</html>
