/*
 * Checks the public home page, which shows the default image when no photo is marked for it and
 * otherwise the first marked photo by sort order, with all of them in order in a script array; and
 * checks that the header search redirects to the results list with the query URL-encoded.
 */
namespace Elbenor.Tests
{
	using System.Net;
	using Xunit;

	[Collection("site")]
	public class HomeTests
	{
		private readonly Site site;

		public HomeTests(Site site)
		{
			this.site = site;
		}

		[Fact]
		public void HomeShowsTheShowHomePhotosElseTheDefault()
		{
			site.Sql("UPDATE photos SET show_home = 0");
			Assert.Contains("id=\"imgMain\" src=\"images/default.jpg\"", new Browser().Get(""));

			// Added in reverse order, so the page must sort by order rather than by insertion.
			site.AddPhoto(3, "second.png", "second", 1, order: 2, home: 1);
			site.AddPhoto(3, "first.png", "first", 1, order: 1, home: 1);
			string page = new Browser().Get("Default.aspx");
			Assert.Contains("id=\"imgMain\" src=\"images/lifestyle/first.png\"", page);
			Assert.Contains("homeList =  new Array(\"images/lifestyle/first.png\",\"images/lifestyle/second.png\");", page);
		}

		[Fact]
		public void SearchInTheHeaderRedirectsToTheResults()
		{
			Browser browser = new Browser();
			browser.Get("index.aspx");
			Assert.Contains("url=Default.aspx", browser.Page);
			browser.Get("Default.aspx");
			browser.Post("Default.aspx", "ucHeader$txtSearch", "red car", "ucHeader$btnSearch.x", "1", "ucHeader$btnSearch.y", "1");
			Assert.Equal(HttpStatusCode.Found, browser.Last.StatusCode);
			Assert.Equal("/PhotoList.aspx?search=red+car", browser.Last.Headers.Location.ToString());
		}
	}
}
