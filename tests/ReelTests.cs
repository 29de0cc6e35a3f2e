/*
 * Checks the reel list's link into the video player, the player's HTML encoding of its query
 * values and its defaults when none are given, and that FileUpload.aspx saves each upload under
 * the name it was sent with. Upload posts the fields that Browser.Form returns for the Upload
 * button, plus one file part, as multipart data and expects 200 OK.
 */
namespace Elbenor.Tests
{
	using System.Collections.Generic;
	using System.IO;
	using System.Net;
	using System.Net.Http;
	using System.Text.RegularExpressions;
	using Xunit;

	[Collection("site")]
	public class ReelTests
	{
		private readonly Site site;

		public ReelTests(Site site)
		{
			this.site = site;
		}

		[Fact]
		public void TheReelLinksToThePlayerWithItsValuesEncoded()
		{
			string link = WebUtility.HtmlDecode(Regex.Match(new Browser().Get("ReelList.aspx"), "id=\"lnkReel\" href=\"([^\"]*)\"").Groups[1].Value);
			Assert.Equal("video/Reel.aspx?movie=skating.mov&image=skating_thumb.jpg&width=240&height=196", link);

			// Quotes and the ampersand in the movie name come back as &quot; and &amp; in both the
			// param and the embed attributes.
			string page = new Browser().Get("video/Reel.aspx?movie=" + WebUtility.UrlEncode("a \"b\" & c.mov") + "&image=still.jpg&width=320&height=240");
			Assert.Contains("<param id=\"tagHref\" name=\"href\" value=\"a &quot;b&quot; &amp; c.mov\" />", page);
			Assert.Contains("<embed id=\"tagEmbed\" src=\"still.jpg\" href=\"a &quot;b&quot; &amp; c.mov\" target=\"myself\" width=\"320\" height=\"240\"", page);

			// With no query the player falls back to the skating movie at 240 by 196, the same
			// values the reel list links to.
			page = new Browser().Get("video/Reel.aspx");
			Assert.Contains("<object id=\"tagObject\" classid=\"clsid:02BF25D5-8C17-4B23-BC80-D3488ABDDC6B\" width=\"240\" height=\"196\">", page);
			Assert.Contains("<param id=\"tagSrc\" name=\"src\" value=\"skating_thumb.jpg\" />", page);
			Assert.Contains("<param id=\"tagHref\" name=\"href\" value=\"skating.mov\" />", page);
		}

		private static void Upload(byte[] bytes, string fileName)
		{
			Browser browser = new Browser();
			browser.Get("FileUpload.aspx");
			MultipartFormDataContent content = new MultipartFormDataContent();
			foreach(KeyValuePair<string, string> field in browser.Form("btnUpload", "Upload"))
				content.Add(new StringContent(field.Value), field.Key);
			content.Add(new ByteArrayContent(bytes), "uploadPic", fileName);
			browser.Send("FileUpload.aspx", content);
			Assert.Equal(HttpStatusCode.OK, browser.Last.StatusCode);
		}

		[Fact]
		public void EachUploadIsSavedUnderItsOwnName()
		{
			byte[] first = {71, 73, 70, 56, 57, 97, 1, 2, 3};
			byte[] second = {71, 73, 70, 56, 57, 97, 4, 5};
			Upload(first, "photo.gif");
			Upload(second, "other.gif");
			// no file chosen: the browser sends an empty part with no name
			Upload(new byte[0], "\"\"");

			// Path.Combine returns the second path alone when it is rooted, as c:\temp is on
			// Windows, and otherwise joins it under the site folder; each file must hold exactly
			// its own bytes, so neither upload overwrote the other.
			Assert.Equal(first, File.ReadAllBytes(Path.Combine(site.Dir, "c:\\temp\\photo.gif")));
			Assert.Equal(second, File.ReadAllBytes(Path.Combine(site.Dir, "c:\\temp\\other.gif")));
		}
	}
}
