namespace Elbenor.Biz.Categories
{
	using System;
	using System.Collections;
	using System.Data;
	using System.IO;
	using Elbenor.Biz.Photography;
	using Elbenor.Biz.Factory;

	public class Category
	{
		public string Name { get; set; }
	}

	/// <summary>
	/// A main category (table categories); its image files sit in images/{name}/
	/// </summary>
	public class MainCategory : Category
	{
		private static readonly string[] EXTENSIONS = {".jpg", ".jpeg", ".gif", ".png"};

		private PhotoCollection photos;
		private PhotoFileCollection photoFiles;

		public int Id { get; set; }

		/// <summary>
		/// its photos, loaded when first asked for; set to null to reload
		/// </summary>
		public PhotoCollection Photos
		{
			get
			{
				if(photos == null)
					photos = PhotoFactory.Load("p.category_id = @p0 ORDER BY p.sort_order, p.id", Id);

				return photos;
			}
			set { photos = value; }
		}

		/// <summary>
		/// the image files of its folder that no photo uses, loaded when first asked for;
		/// set to null to reload
		/// </summary>
		public PhotoFileCollection PhotoFiles
		{
			get
			{
				if(photoFiles == null)
				{
					photoFiles = new PhotoFileCollection();

					ArrayList used = new ArrayList();
					foreach(Photo photo in PhotoFactory.Load("p.category_id = @p0", Id))
						used.Add(photo.FileName);

					string folder = Db.MapPath(Path.Combine("images", Name));
					if(Directory.Exists(folder))
					{
						string[] files = Directory.GetFiles(folder);
						Array.Sort(files);
						foreach(string file in files)
						{
							string fileName = Path.GetFileName(file);
							if(Array.IndexOf(EXTENSIONS, Path.GetExtension(file).ToLower()) >= 0 && !used.Contains(fileName))
								photoFiles.Add(new PhotoFile(Name, fileName));
						}
					}
				}

				return photoFiles;
			}
			set { photoFiles = value; }
		}
	}

	public class CategoryCollection : CollectionBase
	{
		public Category this[int index]
		{
			get { return (Category) InnerList[index]; }
		}

		/// <summary>
		/// by name, in any case
		/// </summary>
		public Category this[string name]
		{
			get
			{
				foreach(Category cat in InnerList)
					if(string.Compare(cat.Name, name, true) == 0)
						return cat;

				return null;
			}
		}

		internal void Add(Category cat)
		{
			InnerList.Add(cat);
		}
	}

	/// <summary>
	/// This singler holds the main categories
	/// </summary>
	public class CatSingler
	{
		private static CatSingler singleInstance;

		private CategoryCollection mainCategories;

		private CatSingler()
		{}

		public static CatSingler Instance
		{
			get
			{
				if(singleInstance == null)
					singleInstance = new CatSingler();

				return singleInstance;
			}
		}

		/// <summary>
		/// by id, so that MainCategories[id - 1] has that id
		/// </summary>
		public CategoryCollection MainCategories
		{
			get
			{
				if(mainCategories == null)
				{
					mainCategories = new CategoryCollection();
					foreach(DataRow row in Db.Query("SELECT id, name FROM categories ORDER BY id").Rows)
					{
						MainCategory cat = new MainCategory();
						cat.Id = Convert.ToInt32(row["id"]);
						cat.Name = (string) row["name"];
						mainCategories.Add(cat);
					}
				}

				return mainCategories;
			}
		}
	}

	/// <summary>
	/// A keyword to look for in the thumbs' names and keywords
	/// </summary>
	public class Search
	{
		internal readonly string Keyword;

		public Search(string keyword)
		{
			Keyword = keyword;
		}
	}
}
