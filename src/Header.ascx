<%@ Control Language="C#" AutoEventWireup="false" Inherits="Elbenor.Web.Navigator" %>
<script type="text/javascript">
	// swaps a navigation image for its rollover in rolloverList (off at 2n, on at 2n + 1)
	function roll(img, index) {
		if (window.rolloverList)
			img.src = rolloverList[index].src;
	}
</script>
<div id="header">
	<a href="Default.aspx"><img src="images/layout/home.gif" alt="home" onmouseover="roll(this, 1)" onmouseout="roll(this, 0)"></a>
	<a href="PhotoList.aspx?cat=1"><img src="images/layout/advert.gif" alt="advert" onmouseover="roll(this, 3)" onmouseout="roll(this, 2)"></a>
	<a href="PhotoList.aspx?cat=2"><img src="images/layout/celebrity.gif" alt="celebrity" onmouseover="roll(this, 5)" onmouseout="roll(this, 4)"></a>
	<a href="PhotoList.aspx?cat=3"><img src="images/layout/lifestyle.gif" alt="lifestyle" onmouseover="roll(this, 7)" onmouseout="roll(this, 6)"></a>
	<a href="PhotoList.aspx?cat=4"><img src="images/layout/personal.gif" alt="personal" onmouseover="roll(this, 9)" onmouseout="roll(this, 8)"></a>
	<a href="ReelList.aspx"><img src="images/layout/reel.gif" alt="reel" onmouseover="roll(this, 11)" onmouseout="roll(this, 10)"></a>
	<asp:TextBox id="txtSearch" runat="server" />
	<asp:ImageButton id="btnSearch" ImageUrl="images/layout/go.gif" AlternateText="go" OnCommand="btnSearch_OnCommand" onmouseover="roll(this, 13)" onmouseout="roll(this, 12)" runat="server" />
</div>
