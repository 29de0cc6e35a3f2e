<%@ Page Language="C#" AutoEventWireup="false" Inherits="Elbenor.Web.video.Reel" %>
<!DOCTYPE html>
<html>
<head>
	<title>Show reel</title>
</head>
<body>
	<%-- plain tags: Mono takes an <object runat="server"> for a server object, and server controls would encode the already encoded values again --%>
	<object id="tagObject" classid="clsid:02BF25D5-8C17-4B23-BC80-D3488ABDDC6B" width="<%# Width %>" height="<%# Height %>">
		<param id="tagSrc" name="src" value="<%# Image %>" />
		<param id="tagHref" name="href" value="<%# Movie %>" />
		<param name="target" value="myself" />
		<embed id="tagEmbed" src="<%# Image %>" href="<%# Movie %>" target="myself" width="<%# Width %>" height="<%# Height %>" type="video/quicktime" />
	</object>
</body>
</html>
