// Client script for the photo pages: the picture-book popup, and a cursor that steps imgMain
// through imgList (registered by the page) with "n of N" in lblPhotoPaging.
function popWin(url, width, height) {
	window.open(url, "picbook", "width=" + width + ",height=" + height + ",scrollbars=no,resizable=no");
}

var picIndex = 0;
function step(by) {
	picIndex = (picIndex + by + imgList.length) % imgList.length;
	document.getElementById("imgMain").src = imgList[picIndex].src;
	var paging = document.getElementById("lblPhotoPaging");
	if (paging)
		paging.innerHTML = (picIndex + 1) + " of " + imgList.length;
}
