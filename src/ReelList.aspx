<%@ Page Language="C#" AutoEventWireup="false" Inherits="Elbenor.Web.ReelList" %>
<%@ Register TagPrefix="uc" TagName="Header" Src="Header.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="Controls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head>
	<title>Show reel</title>
</head>
<body>
	<form id="frmReelList" runat="server">
		<uc:Header id="ucHeader" runat="server" />
		<%-- the movie and its still sit in video/ --%>
		<a id="lnkReel" href="video/Reel.aspx?movie=skating.mov&amp;image=skating_thumb.jpg&amp;width=240&amp;height=196"><img src="video/skating_thumb.jpg" alt="skating"><img src="images/layout/play.gif" alt="play" onmouseover="roll(this, 15)" onmouseout="roll(this, 14)"></a>
		<uc:Footer id="ucFooter" runat="server" />
	</form>
</body>
</html>
