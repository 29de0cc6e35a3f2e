<%@ Page Language="C#" AutoEventWireup="false" Inherits="Elbenor.Web.PhotoList" %>
<%@ Register TagPrefix="uc" TagName="Header" Src="Header.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="Controls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head>
	<title>Photography</title>
	<script type="text/javascript" src="ImageCursor.js"></script>
</head>
<body>
	<form id="frmPhotoList" runat="server">
		<uc:Header id="ucHeader" runat="server" />
		<asp:Image id="imgTitle" AlternateText="heading" runat="server" />
		<div id="thumbs">
			<div class="thumb">
				<asp:Image id="imgLineThumb1" ImageUrl="images/layout/slice_bottom.gif" AlternateText="" runat="server" />
				<asp:LinkButton id="btnThumb1" CommandArgument="1" OnCommand="btnThumb_OnCommand" runat="server"><asp:Image id="imgThumb1" AlternateText="thumbnail" runat="server" /></asp:LinkButton>
				<a id="lnkThumb1" runat="server"><asp:Image id="imgThumbPop1" AlternateText="picture book" runat="server" /></a>
				<asp:Label id="lblThumb1" runat="server" />
			</div>
			<div class="thumb">
				<asp:Image id="imgLineThumb2" ImageUrl="images/layout/slice_bottom.gif" AlternateText="" runat="server" />
				<asp:LinkButton id="btnThumb2" CommandArgument="2" OnCommand="btnThumb_OnCommand" runat="server"><asp:Image id="imgThumb2" AlternateText="thumbnail" runat="server" /></asp:LinkButton>
				<a id="lnkThumb2" runat="server"><asp:Image id="imgThumbPop2" AlternateText="picture book" runat="server" /></a>
				<asp:Label id="lblThumb2" runat="server" />
			</div>
			<div class="thumb">
				<asp:Image id="imgLineThumb3" ImageUrl="images/layout/slice_bottom.gif" AlternateText="" runat="server" />
				<asp:LinkButton id="btnThumb3" CommandArgument="3" OnCommand="btnThumb_OnCommand" runat="server"><asp:Image id="imgThumb3" AlternateText="thumbnail" runat="server" /></asp:LinkButton>
				<a id="lnkThumb3" runat="server"><asp:Image id="imgThumbPop3" AlternateText="picture book" runat="server" /></a>
				<asp:Label id="lblThumb3" runat="server" />
			</div>
			<div class="thumb">
				<asp:Image id="imgLineThumb4" ImageUrl="images/layout/slice_bottom.gif" AlternateText="" runat="server" />
				<asp:LinkButton id="btnThumb4" CommandArgument="4" OnCommand="btnThumb_OnCommand" runat="server"><asp:Image id="imgThumb4" AlternateText="thumbnail" runat="server" /></asp:LinkButton>
				<a id="lnkThumb4" runat="server"><asp:Image id="imgThumbPop4" AlternateText="picture book" runat="server" /></a>
				<asp:Label id="lblThumb4" runat="server" />
			</div>
			<div class="thumb">
				<asp:Image id="imgLineThumb5" ImageUrl="images/layout/slice_bottom.gif" AlternateText="" runat="server" />
				<asp:LinkButton id="btnThumb5" CommandArgument="5" OnCommand="btnThumb_OnCommand" runat="server"><asp:Image id="imgThumb5" AlternateText="thumbnail" runat="server" /></asp:LinkButton>
				<a id="lnkThumb5" runat="server"><asp:Image id="imgThumbPop5" AlternateText="picture book" runat="server" /></a>
				<asp:Label id="lblThumb5" runat="server" />
			</div>
			<div class="thumb">
				<asp:Image id="imgLineThumb6" ImageUrl="images/layout/slice_bottom.gif" AlternateText="" runat="server" />
				<asp:LinkButton id="btnThumb6" CommandArgument="6" OnCommand="btnThumb_OnCommand" runat="server"><asp:Image id="imgThumb6" AlternateText="thumbnail" runat="server" /></asp:LinkButton>
				<a id="lnkThumb6" runat="server"><asp:Image id="imgThumbPop6" AlternateText="picture book" runat="server" /></a>
				<asp:Label id="lblThumb6" runat="server" />
			</div>
			<div class="thumb">
				<asp:Image id="imgLineThumb7" ImageUrl="images/layout/slice_bottom.gif" AlternateText="" runat="server" />
				<asp:LinkButton id="btnThumb7" CommandArgument="7" OnCommand="btnThumb_OnCommand" runat="server"><asp:Image id="imgThumb7" AlternateText="thumbnail" runat="server" /></asp:LinkButton>
				<a id="lnkThumb7" runat="server"><asp:Image id="imgThumbPop7" AlternateText="picture book" runat="server" /></a>
				<asp:Label id="lblThumb7" runat="server" />
			</div>
			<div class="thumb">
				<asp:Image id="imgLineThumb8" ImageUrl="images/layout/slice_bottom.gif" AlternateText="" runat="server" />
				<asp:LinkButton id="btnThumb8" CommandArgument="8" OnCommand="btnThumb_OnCommand" runat="server"><asp:Image id="imgThumb8" AlternateText="thumbnail" runat="server" /></asp:LinkButton>
				<a id="lnkThumb8" runat="server"><asp:Image id="imgThumbPop8" AlternateText="picture book" runat="server" /></a>
				<asp:Label id="lblThumb8" runat="server" />
			</div>
			<div class="thumb">
				<asp:Image id="imgLineThumb9" ImageUrl="images/layout/slice_bottom.gif" AlternateText="" runat="server" />
				<asp:LinkButton id="btnThumb9" CommandArgument="9" OnCommand="btnThumb_OnCommand" runat="server"><asp:Image id="imgThumb9" AlternateText="thumbnail" runat="server" /></asp:LinkButton>
				<a id="lnkThumb9" runat="server"><asp:Image id="imgThumbPop9" AlternateText="picture book" runat="server" /></a>
				<asp:Label id="lblThumb9" runat="server" />
			</div>
		</div>
		<asp:ImageButton id="btnThumbBack" CommandName="back" OnCommand="imgThumb_OnCommand" ImageUrl="images/layout/back.gif" AlternateText="back" runat="server" />
		<asp:Label id="lblPaging" runat="server" />
		<asp:ImageButton id="btnThumbNext" CommandName="next" OnCommand="imgThumb_OnCommand" ImageUrl="images/layout/next.gif" AlternateText="next" runat="server" />
		<div id="main">
			<asp:Image id="imgMain" ImageUrl="images/default.jpg" AlternateText="photograph" runat="server" />
			<asp:Label id="lblMain" runat="server" />
			<a id="lnkLeft" href="javascript:step(-1)" runat="server">&lt;</a>
			<asp:Label id="lblPhotoPaging" runat="server" />
			<a id="lnkRight" href="javascript:step(1)" runat="server">&gt;</a>
		</div>
		<uc:Footer id="ucFooter" runat="server" />
	</form>
</body>
</html>
