/*
 * Exercises PhotoList.aspx and the PicBook popup as a visitor without a login, with rows set up
 * directly through the site fixture; rows given 0 act as thumbs, and rows given 1 with a thumb's
 * id act as that thumb's set. Src pulls the src attribute of the element with the given id out of
 * the HTML and yields an empty string when no such element matches.
 */
namespace Elbenor.Tests
{
	using System.Net;
	using System.Text.RegularExpressions;
	using Xunit;

	/// <summary>
	/// Browsing a category and a search, a thumb's set, and the picture-book popup (category 1, advert)
	/// </summary>
	[Collection("site")]
	public class PhotoListTests
	{
		private readonly Site site;

		public PhotoListTests(Site site)
		{
			this.site = site;
		}

		private static string Src(string page, string id)
		{
			return Regex.Match(page, "id=\"" + id + "\" src=\"([^\"]*)\"").Groups[1].Value;
		}

		[Fact]
		public void ACategoryPagesItsThumbsNineAtATime()
		{
			// Ten thumbs at nine a page make two pages, so thumb 9 is the last on page 1; the main
			// image is checked only by its folder.
			site.Sql("DELETE FROM photos WHERE category_id = 1");
			for(int i = 1; i <= 10; i++)
				site.AddPhoto(1, "page" + i + ".png", "page thumb " + i, 0, order: i);
			Browser browser = new Browser();

			string page = browser.Get("PhotoList.aspx?cat=1");
			Assert.Equal("images/layout/advert_heading.gif", Src(page, "imgTitle"));
			Assert.Equal("images/advert/page9.png", Src(page, "imgThumb9"));
			Assert.Contains("<span id=\"lblThumb9\">PAGE THUMB 9</span>", page);
			Assert.Contains("<span id=\"lblPaging\">1 of 2</span>", page);
			Assert.StartsWith("images/advert/page", Src(page, "imgMain"));

			for(int i = 0; i < 2; i++)
				page = browser.Post("PhotoList.aspx?cat=1", "btnThumbNext.x", "1", "btnThumbNext.y", "1");
			Assert.Contains("<span id=\"lblPaging\">2 of 2</span>", page);
			Assert.Equal("images/advert/page10.png", Src(page, "imgThumb1"));
			Assert.DoesNotContain("lblThumb2", page);

			page = browser.Post("PhotoList.aspx?cat=1", "btnThumbBack.x", "1", "btnThumbBack.y", "1");
			Assert.Contains("<span id=\"lblPaging\">1 of 2</span>", page);
		}

		[Fact]
		public void AWrongCategoryFallsBackAndNoneGoesHome()
		{
			// A cat value that is not a plain integer still shows the celebrity heading; with
			// neither cat nor search the page redirects home.
			Assert.Equal("images/layout/celebrity_heading.gif", Src(new Browser().Get("PhotoList.aspx?cat=3.0"), "imgTitle"));

			Browser browser = new Browser();
			browser.Get("PhotoList.aspx");
			Assert.Equal(HttpStatusCode.Found, browser.Last.StatusCode);
			Assert.EndsWith("/Default.aspx", browser.Last.Headers.Location.ToString());
		}

		[Fact]
		public void AThumbShowsItsSetOrItself()
		{
			site.Sql("DELETE FROM photos WHERE category_id = 1");
			// Nine fillers fill page 1, so the set's thumb, order 10, is first on page 2; its set
			// members are added in reverse order.
			for(int i = 1; i <= 9; i++)
				site.AddPhoto(1, "filler" + i + ".png", "filler", 0, order: i);
			int thumb = site.AddPhoto(1, "settle.png", "set thumb", 0, order: 10);
			site.AddPhoto(1, "set2.png", "two", 1, thumb, 2);
			site.AddPhoto(1, "set1.png", "one", 1, thumb, 1);
			Browser browser = new Browser();
			browser.Get("PhotoList.aspx?cat=1");
			browser.Post("PhotoList.aspx?cat=1", "btnThumbNext.x", "1", "btnThumbNext.y", "1");

			// The thumb shows set1 first by order, preloads set2 in script and offers a right
			// link; back on page 1, filler1, having no set, shows itself with no right link.
			string page = browser.Post("PhotoList.aspx?cat=1", "__EVENTTARGET", "btnThumb1");
			Assert.Equal("images/advert/set1.png", Src(page, "imgMain"));
			Assert.Contains("<span id=\"lblMain\">SET THUMB</span>", page);
			Assert.Contains("img1.src = 'images/advert/set2.png';", page);
			Assert.Contains("<span id=\"lblPhotoPaging\">1 of 2</span>", page);
			Assert.Contains("id=\"lnkRight\"", page);

			page = browser.Post("PhotoList.aspx?cat=1", "__EVENTTARGET", "btnThumbBack", "btnThumbBack.x", "1", "btnThumbBack.y", "1");
			page = browser.Post("PhotoList.aspx?cat=1", "__EVENTTARGET", "btnThumb1");
			Assert.Equal("images/advert/filler1.png", Src(page, "imgMain"));
			Assert.DoesNotContain("id=\"lnkRight\"", page);
		}

		[Fact]
		public void SearchShowsTheMatchingThumbsInAnyCase()
		{
			// The mixed-case query still finds the thumb; its set photo becomes the main image and
			// the label is upper-cased.
			int thumb = site.AddPhoto(2, "zebra.png", "Zebra Crossing", 0);
			site.AddPhoto(2, "zebra-set.png", "zebra set", 1, thumb);

			string page = new Browser().Get("PhotoList.aspx?search=zEBRA");
			Assert.Equal("images/layout/searchresults_heading.gif", Src(page, "imgTitle"));
			Assert.Contains("<span id=\"lblThumb1\">ZEBRA CROSSING</span>", page);
			Assert.DoesNotContain("lblThumb2", page);
			Assert.Equal("images/celebrity/zebra-set.png", Src(page, "imgMain"));
		}

		[Fact]
		public void ASearchHitWithNoPicturesShowsItself()
		{
			// A thumb with no set falls back to its own image.
			site.AddPhoto(2, "lonely.png", "Lonely Tree", 0);

			string page = new Browser().Get("PhotoList.aspx?search=lonely");
			Assert.Contains("<span id=\"lblThumb1\">LONELY TREE</span>", page);
			Assert.Equal("images/celebrity/lonely.png", Src(page, "imgMain"));
		}

		[Fact]
		public void APopupThumbOpensThePictureBook()
		{
			site.Sql("DELETE FROM photos WHERE category_id = 1");
			// Both thumbs have a window width, so their links open the popup; the regex captures
			// the PicBook url between the encoded quotes.
			int thumb = site.AddPhoto(1, "book.png", "book", 0, windowWidth: 500);
			int empty = site.AddPhoto(1, "empty.png", "empty", 0, windowWidth: 300);
			site.AddPhoto(1, "page2.png", "page two", 1, thumb, 2);
			site.AddPhoto(1, "page1.png", "page one", 1, thumb, 1);

			string list = new Browser().Get("PhotoList.aspx?cat=1");
			Match link = Regex.Match(list, "id=\"lnkThumb1\" href=\"javascript:popWin\\(&#39;([^&]*)&#39;, 500, 500\\)\"");
			Assert.Equal("popups/PicBook.aspx?thumb=" + thumb, link.Groups[1].Value);

			string page = new Browser().Get(link.Groups[1].Value);
			Assert.Equal("../images/advert/page1.png", Src(page, "imgMain"));
			Assert.Contains("img1.src = '../images/advert/page2.png';", page);
			Assert.Contains("<span id=\"lblMain\">book</span>", page);
			Assert.Contains("<span id=\"lblPhotoPaging\">1 of 2</span>", page);

			// A popup thumb with no set shows the default image.
			Assert.Equal("../images/default.jpg", Src(new Browser().Get("popups/PicBook.aspx?thumb=" + empty), "imgMain"));
		}
	}
}
