<%@ Page Language="C#" AutoEventWireup="false" Inherits="Elbenor.Web.Home" %>
<%@ Register TagPrefix="uc" TagName="Header" Src="Header.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="Controls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head>
	<title>Photography</title>
</head>
<body>
	<form id="frmHome" runat="server">
		<uc:Header id="ucHeader" runat="server" />
		<asp:Image id="imgMain" AlternateText="photograph" runat="server" />
		<uc:Footer id="ucFooter" runat="server" />
	</form>
	<script type="text/javascript">
		// steps the main picture through homeList
		var homeIndex = 0;
		if (window.homeList && homeList.length > 1)
			setInterval(function () {
				homeIndex = (homeIndex + 1) % homeList.length;
				document.getElementById("imgMain").src = homeList[homeIndex];
			}, 5000);
	</script>
</body>
</html>
