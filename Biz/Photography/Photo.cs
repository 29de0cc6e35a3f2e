namespace Elbenor.Biz.Photography
{
	using System;
	using System.IO;

	public enum PhotoType
	{
		THUMB,
		FULL_SIZE
	}

	public enum FilterType
	{
		FILES,
		CATEGORIES
	}

	public enum PageType
	{
		CURRENT,
		NEXT,
		BACK
	}

	/// <summary>
	/// An image file in its category's folder, images/{category}/
	/// </summary>
	public class PhotoFile
	{
		public PhotoFile()
		{}

		/// <summary>
		/// Reads the width and height of a file in the folder
		/// </summary>
		internal PhotoFile(string folder, string fileName)
		{
			Folder = folder;
			FileName = fileName;
			using(System.Drawing.Image image = System.Drawing.Image.FromFile(PhysicalPath))
			{
				Width = image.Width;
				Height = image.Height;
			}
		}

		public string FileName { get; set; }
		public int Width { get; set; }
		public int Height { get; set; }

		// the category's folder name
		internal string Folder { get; set; }

		/// <summary>
		/// relative to the site's root
		/// </summary>
		public string ImageUrl
		{
			get { return "images/" + Folder + "/" + FileName; }
		}

		internal string PhysicalPath
		{
			get { return Db.MapPath(Path.Combine("images", Folder, FileName)); }
		}
	}

	/// <summary>
	/// The picture-book popup's window size
	/// </summary>
	public class SetFacade
	{
		public int WindowWidth { get; set; }
		public int WindowHeight { get; set; }
	}

	/// <summary>
	/// A catalogued photo file (table photos)
	/// </summary>
	public class Photo : PhotoFile
	{
		public int Id { get; set; }
		public string Name { get; set; }
		// the keywords
		public string Description { get; set; }
		public PhotoType Type { get; set; }
		// the id of the thumb whose set this photo belongs to
		public int ParentPic { get; set; }
		public int Order { get; set; }
		public bool ShowHome { get; set; }
		// null when the set shows without a popup
		public SetFacade SetDisplay { get; set; }

		public bool FileExists
		{
			get { return File.Exists(PhysicalPath); }
		}
	}
}
