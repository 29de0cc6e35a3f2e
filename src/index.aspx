<%@ Page Language="C#" AutoEventWireup="false" Inherits="Elbenor.Web.Main" %>
<!DOCTYPE html>
<html>
<head>
	<meta http-equiv="refresh" content="0; url=Default.aspx">
	<title>Photography</title>
</head>
<body>
	<a href="Default.aspx">Enter</a>
</body>
</html>
