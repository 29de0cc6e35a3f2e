/*
 * Tests the Biz classes directly against a fresh SQLite database, which the static constructor
 * builds from the schema before the class is first used. Dispose runs after each test, empties
 * photos and admins and deletes the images folder; the categories stay. The singletons and their
 * cached categories live on between tests, so a test reads PhotoFiles only after resetting it. Cat
 * looks up a category by id, and Add stores a photo named after its file with the description
 * 'keywords {name}'.
 */
namespace Elbenor.Tests
{
	using System;
	using System.IO;
	using Elbenor.Biz;
	using Elbenor.Biz.Categories;
	using Elbenor.Biz.Error;
	using Elbenor.Biz.Factory;
	using Elbenor.Biz.Photography;
	using Xunit;

	/// <summary>
	/// The Biz layer on a database of its own; it and the photo files go in App_Data/ and images/ beside the tests
	/// </summary>
	public class BizTests : IDisposable
	{
		private static readonly string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data");
		private static readonly string images = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "images");

		static BizTests()
		{
			Directory.CreateDirectory(data);
			// Deleting the old file first makes the schema apply to an empty database.
			File.Delete(data + "/photos.db");
			Site.Run("sh", "-c", "'sqlite3 " + data + "/photos.db < " + Site.Repo + "/src/App_Data/schema.sql'");
			AppDomain.CurrentDomain.SetData("DataDirectory", data);
		}

		public void Dispose()
		{
			Site.Sql(data + "/photos.db", "DELETE FROM photos; DELETE FROM admins");
			if(Directory.Exists(images))
				Directory.Delete(images, true);
		}

		private static MainCategory Cat(int id)
		{
			// Index id - 1 is right only while category ids run 1, 2, 3 and so on without gaps, as
			// MainCategories is read ordered by id.
			return (MainCategory) CatSingler.Instance.MainCategories[id - 1];
		}

		private static Photo Add(int cat, string name, PhotoType type, int parent = 0, int order = 0)
		{
			Photo photo = new Photo { FileName = name + ".png", Name = name, Description = "keywords " + name, Type = type, ParentPic = parent, Order = order };
			PhotoFactory.Add(photo, Cat(cat));
			return photo;
		}

		[Fact]
		public void PagingStaysInRangeAndKeepsItsPage()
		{
			for(int i = 0; i < 25; i++)
				Add(2, "thumb" + i, PhotoType.THUMB, order: i);
			PhotoCollection thumbs = PhotoFactory.GetThumbs(Cat(2));
			thumbs.PageSize = 10;

			// BACK on the first page stays on page 1, because Page clamps to at least 1.
			Assert.Equal("thumb0", ((Photo) thumbs.View(PageType.BACK)[0]).Name);
			Assert.Equal(1, thumbs.Page);
			thumbs.View(PageType.NEXT);
			// 25 thumbs at 10 a page make 3 pages; after two NEXT moves page 3 holds 5, a further
			// NEXT stays on page 3 whose first is thumb20, and the record text is (3 - 1) * 10 + 1
			// = 21 of 25.
			Assert.Equal(5, thumbs.View(PageType.NEXT).Count);
			Assert.Equal("thumb20", ((Photo) thumbs.View(PageType.NEXT)[0]).Name);
			Assert.Equal("3 of 3", thumbs.CurrentPageText);
			Assert.Equal("21 of 25", thumbs.CurrentRecordText);

			// Setting the same page size keeps page 3, Page = 0 clamps to 1, and an empty
			// collection reports Min(1, 0) = 0 of 0.
			thumbs.PageSize = 10;
			Assert.Equal(3, thumbs.Page);
			thumbs.Page = 0;
			Assert.Equal(1, thumbs.Page);
			Assert.Equal("0 of 0", new PhotoCollection().CurrentRecordText);
		}

		[Fact]
		public void SearchFindsThumbsByNameOrKeywordsInAnyCase()
		{
			Add(1, "Red Car", PhotoType.THUMB);
			Add(4, "Blue Sky", PhotoType.THUMB);
			Add(4, "red full size", PhotoType.FULL_SIZE);

			// Only the thumb Red Car matches, as the full-size photo is excluded by type; the
			// second search matches the description 'keywords Blue Sky'.
			PhotoCollection found = PhotoFactory.GetThumbs(new Search("rED"));
			Assert.Single(found);
			Assert.Equal("Red Car", found[0].Name);
			Assert.Equal("Blue Sky", PhotoFactory.GetThumbs(new Search("KEYWORDS BLUE"))[0].Name);
		}

		[Fact]
		public void ASetIsItsThumbsFullSizePhotosByOrder()
		{
			Photo thumb = Add(3, "thumb", PhotoType.THUMB);
			Add(3, "second", PhotoType.FULL_SIZE, thumb.Id, 2);
			Add(3, "first", PhotoType.FULL_SIZE, thumb.Id, 1);
			// A full-size photo under parent thumb.Id + 100 stays out of the set; the set comes
			// back by sort order, first then second, with a url in category 3's folder, lifestyle.
			Add(3, "other", PhotoType.FULL_SIZE, thumb.Id + 100, 0);

			PhotoCollection set = PhotoFactory.GetPics(PhotoFactory.GetPic(thumb.Id));
			Assert.Equal(2, set.Count);
			Assert.Equal("first", set[0].Name);
			Assert.Equal("images/lifestyle/first.png", set[0].ImageUrl);
			Assert.Equal("second", set[1].Name);
		}

		[Fact]
		public void LoginTellsAnUnknownNameFromAWrongPassword()
		{
			Site.Sql(data + "/photos.db", "INSERT INTO admins (name, password) VALUES ('anna', 'secret')");

			Assert.Equal(LoginCode.OK, AdminSingler.Instance.Login("anna", "secret"));
			Assert.Equal(LoginCode.INVALID_PW, AdminSingler.Instance.Login("anna", "Secret"));
			Assert.Equal(LoginCode.INVALID_NAME, AdminSingler.Instance.Login("bob", "secret"));
		}

		[Fact]
		public void PhotoFilesAreTheFolderImagesThatNoPhotoUses()
		{
			Site.MakeImage(Path.Combine(images, "personal", "a.png"), 30, 20);
			Site.MakeImage(Path.Combine(images, "personal", "b.png"), 50, 40);
			File.WriteAllText(Path.Combine(images, "personal", "notes.txt"), "not an image");
			Photo used = Add(4, "a", PhotoType.FULL_SIZE);
			MainCategory cat = Cat(4);
			// Of a.png, b.png and notes.txt, a.png is used by a photo and notes.txt has no image
			// extension, which leaves b.png at 50 by 40.
			cat.PhotoFiles = null;

			PhotoFile file = (PhotoFile) cat.PhotoFiles.View()[0];
			Assert.Single(cat.PhotoFiles);
			Assert.Equal("images/personal/b.png", file.ImageUrl);
			Assert.Equal(50, file.Width);
			Assert.Equal(40, file.Height);
			Assert.True(used.FileExists);

			// Removing the row frees a.png, so after another reset both images are listed.
			PhotoFactory.Remove(used);
			cat.PhotoFiles = null;
			Assert.Equal(2, cat.PhotoFiles.Count);
		}
	}
}
