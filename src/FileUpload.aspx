<%@ Page Language="C#" AutoEventWireup="false" Inherits="Elbenor.Web.fileupload" %>
<!DOCTYPE html>
<html>
<head>
	<title>Upload</title>
</head>
<body>
	<form id="frmUpload" enctype="multipart/form-data" runat="server">
		<input id="uploadPic" type="file" runat="server" />
		<asp:Button id="btnUpload" Text="Upload" OnCommand="btnUpload_OnCommand" runat="server" />
	</form>
</body>
</html>
