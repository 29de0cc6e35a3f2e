/*
 * Drives the admin pages through a Browser against the shared site fixture: the login form's
 * outcomes, the redirect of visits without a login, cataloguing the personal folder's files and
 * what that changes on the public pages, and paging the reel folder's files. The constructor adds
 * the admin row that the logins here use. LogIn returns a browser whose session has passed the
 * form and opened Pics.aspx, and Count tallies repeater items by the ids they render for a
 * control.
 */
namespace Elbenor.Tests
{
	using System;
	using System.Net;
	using System.Text.RegularExpressions;
	using Xunit;

	/// <summary>
	/// Logging in, and cataloguing photo files (categories 4, personal, and 5, reel)
	/// </summary>
	[Collection("site")]
	public class AdminTests
	{
		private const string PICS = "admin/Pics.aspx";
		private readonly Site site;

		public AdminTests(Site site)
		{
			this.site = site;
			site.Sql("INSERT OR IGNORE INTO admins (name, password) VALUES ('anna', 'secret')");
		}

		private static Browser LogIn()
		{
			Browser browser = new Browser();
			browser.Get("admin/Default.aspx");
			browser.Post("admin/Default.aspx", "txtUserName", "anna", "txtPass", "secret", "btnLogin", "Log in");
			browser.Get(PICS);
			return browser;
		}

		// how many items of the repeaters show the control
		private static int Count(string page, string name)
		{
			// The pattern matches client ids ending in _{name}_{index} followed by a quote, so
			// each rendered item of that control counts once; two listed files give 2.
			return Regex.Matches(page, "_" + name + "_\\d+\"").Count;
		}

		[Fact]
		public void LogInTellsEachCase()
		{
			Browser browser = new Browser();
			browser.Get("admin/Default.aspx");
			// With both boxes empty the validator message shows and the name label does not.
			string page = browser.Post("admin/Default.aspx", "txtUserName", "", "txtPass", "", "btnLogin", "Log in");
			Assert.Contains("Enter your user name</span>", page);
			Assert.DoesNotContain("lblUserName", page);

			// An unknown name shows lblUserName; a known name with its password in a different
			// case shows lblPass only, since the password check is case-sensitive.
			Assert.Contains("<span id=\"lblUserName\">", browser.Post("admin/Default.aspx", "txtUserName", "bob", "txtPass", "secret", "btnLogin", "Log in"));
			page = browser.Post("admin/Default.aspx", "txtUserName", "anna", "txtPass", "Secret", "btnLogin", "Log in");
			Assert.Contains("<span id=\"lblPass\">", page);
			Assert.DoesNotContain("lblUserName", page);

			browser.Post("admin/Default.aspx", "txtUserName", "anna", "txtPass", "secret", "btnLogin", "Log in");
			// A correct login answers with a redirect to Pics.aspx, and the login page afterwards
			// shows the name already filled in.
			Assert.EndsWith("/admin/Pics.aspx", browser.Last.Headers.Location.ToString());
			Assert.Contains("value=\"anna\" name=\"txtUserName\"", browser.Get("admin/Default.aspx"));
		}

		[Fact]
		public void PicsWithoutALogInGoesToTheLogIn()
		{
			Browser browser = new Browser();
			browser.Get(PICS);
			// Without a login Pics.aspx answers 302 Found and points at the login page.
			Assert.Equal(HttpStatusCode.Found, browser.Last.StatusCode);
			Assert.EndsWith("/admin/Default.aspx", browser.Last.Headers.Location.ToString());
		}

		[Fact]
		public void AddSaveAndDeleteShowOnTheSite()
		{
			site.Sql("DELETE FROM photos WHERE category_id = 4");
			Site.MakeImage(site.Dir + "/images/personal/a.png", 40, 30);
			Site.MakeImage(site.Dir + "/images/personal/b.png", 40, 30);
			Browser browser = LogIn();

			// Choosing personal lists its two unused files, and each file's keywords box starts
			// with the folder name.
			string page = browser.Post(PICS, "__EVENTTARGET", "cboDirs", "cboDirs", "personal");
			Assert.Equal(2, Count(page, "imgFilePic"));
			Assert.Contains("value=\"personal\" name=\"rptFilePics$ctl00$txtFileKeywords\"", page);
			// Adding the first row as a thumb drops a.png from the list; the next Add posts row
			// ctl00 again, now b.png, as a full-size photo because the thumb box is left
			// unchecked.
			page = browser.Post(PICS, "rptFilePics$ctl00$txtFileName", "Portrait", "rptFilePics$ctl00$txtFileKeywords", "faces", "rptFilePics$ctl00$chkFileThumb", "on", "rptFilePics$ctl00$ctl00", "Add");
			Assert.DoesNotContain("a.png", page);
			page = browser.Post(PICS, "rptFilePics$ctl00$txtFileName", "Smile", "rptFilePics$ctl00$txtFileKeywords", "faces", "rptFilePics$ctl00$ctl00", "Add");
			// type 0 is PhotoType.THUMB, the enum's first member.
			int thumb = Convert.ToInt32(site.Sql("SELECT id FROM photos WHERE file_name = 'a.png' AND name = 'Portrait' AND type = 0"));

			// Filter value 1 lists the two catalogued photos of the folder.
			page = browser.Post(PICS, "__EVENTTARGET", "cboFilter", "cboFilter", "1");
			Assert.Equal(2, Count(page, "imgCatPic"));
			string c = "rptCatPics$ctl00$", f = "rptCatPics$ctl01$";
			// Row ctl00 is saved as a popup thumb with window width 500 and an empty height, and
			// row ctl01 as a full-size member of that thumb's set shown on the home page.
			browser.Post(PICS, c + "txtCatName", "Portrait", c + "txtCatKeywords", "faces", c + "chkCatThumb", "on", c + "txtOrder", "1",
				c + "chkCatPop", "on", c + "txtCatWidth", "500", c + "txtCatHeight", "", c + "ctl00", "Save");
			browser.Post(PICS, f + "txtCatName", "Smile", f + "txtCatKeywords", "faces", f + "txtOrder", "1", f + "txtCatParentId", thumb.ToString(), f + "chkCatHome", "on", f + "ctl00", "Save");

			// The empty window height comes back as 300 in the list page's popup link.
			Assert.Contains("popWin(&#39;popups/PicBook.aspx?thumb=" + thumb + "&#39;, 500, 300)", new Browser().Get("PhotoList.aspx?cat=4"));
			Assert.Contains("src=\"../images/personal/b.png\"", new Browser().Get("popups/PicBook.aspx?thumb=" + thumb));
			Assert.Contains("\"images/personal/b.png\"", new Browser().Get("Default.aspx"));

			// Deleting row ctl00 leaves one catalogued photo and one row in category 4, and a.png
			// returns to the file list because the file stays on disk.
			page = browser.Post(PICS, c + "ctl01", "Delete");
			Assert.Equal(1, Count(page, "imgCatPic"));
			Assert.Equal(1L, site.Sql("SELECT count(*) FROM photos WHERE category_id = 4"));
			Assert.Contains("a.png", browser.Post(PICS, "__EVENTTARGET", "cboFilter", "cboFilter", "0"));
		}

		[Fact]
		public void FilesPageByTheChosenPageSize()
		{
			// Twelve files, r10 to r21, whose two-digit numbers make name order match number
			// order.
			for(int i = 10; i < 22; i++)
				Site.MakeImage(site.Dir + "/images/reel/r" + i + ".png", 40, 30);
			Browser browser = LogIn();

			string page = browser.Post(PICS, "__EVENTTARGET", "cboDirs", "cboDirs", "reel");
			// The default page size of 10 shows ten files and two page numbers; the pager's ctl03
			// item shows the remaining two, which include r21.png.
			Assert.Equal(10, Count(page, "imgFilePic"));
			Assert.Equal(2, Count(page, "pageNumber"));
			page = browser.Post(PICS, "__EVENTTARGET", "rptPager$ctl03$ctl00");
			Assert.Equal(2, Count(page, "imgFilePic"));
			Assert.Contains("r21.png", page);
			Assert.Equal(10, Count(browser.Post(PICS, "__EVENTTARGET", "rptPager$ctl00$ctl00"), "imgFilePic"));
			Assert.Equal(2, Count(browser.Post(PICS, "__EVENTTARGET", "rptPager$ctl02$pageNumber"), "imgFilePic"));
			// A page size of 20 fits all twelve files on one page.
			Assert.Equal(12, Count(browser.Post(PICS, "__EVENTTARGET", "cboPager", "cboPager", "20"), "imgFilePic"));
		}
	}
}
