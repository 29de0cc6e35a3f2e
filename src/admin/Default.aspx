<%@ Page Language="C#" AutoEventWireup="false" Inherits="Elbenor.Web.admin.Default" %>
<!DOCTYPE html>
<html>
<head>
	<title>Admin: log in</title>
</head>
<body>
	<form id="frmLogin" runat="server">
		<p>
			User name <asp:TextBox id="txtUserName" runat="server" />
			<asp:RequiredFieldValidator id="valUserName" ControlToValidate="txtUserName" Text="Enter your user name" EnableClientScript="false" runat="server" />
			<asp:Label id="lblUserName" Text="Unknown user name" Visible="false" runat="server" />
		</p>
		<p>
			Password <asp:TextBox id="txtPass" TextMode="Password" runat="server" />
			<asp:RequiredFieldValidator id="valPass" ControlToValidate="txtPass" Text="Enter your password" EnableClientScript="false" runat="server" />
			<asp:Label id="lblPass" Text="Wrong password" Visible="false" runat="server" />
		</p>
		<asp:Button id="btnLogin" Text="Log in" OnCommand="btnLogin_OnCommand" runat="server" />
	</form>
</body>
</html>
