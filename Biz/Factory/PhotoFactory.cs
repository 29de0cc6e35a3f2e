/*
 * Maps rows of the photos table, joined to their category for its folder name, to Photo objects
 * and back. Each getter passes a WHERE clause and its values to Load, whose values bind to @p0,
 * @p1, ... in order. The setters take their parameters from Values, whose order matches FIELDS and
 * then one extra value, so FIELDS, Values and the placeholder lists must change together.
 */
namespace Elbenor.Biz.Factory
{
	using System;
	using System.Data;
	using Elbenor.Biz.Photography;
	using Elbenor.Biz.Categories;

	/// <summary>
	/// Reads and writes the photos table
	/// </summary>
	public class PhotoFactory
	{
		/// <summary>
		/// The category name is read as folder so each loaded photo knows its images/{folder}/
		/// path; the inner join drops photos whose category_id matches no category.
		/// </summary>
		private const string SELECT = "SELECT p.*, c.name AS folder FROM photos p JOIN categories c ON c.id = p.category_id WHERE ";
		private const string FIELDS = "file_name, name, description, type, parent_id, sort_order, show_home, window_width, window_height, width, height";
		private const string BY_ORDER = " ORDER BY p.sort_order, p.id";

		private PhotoFactory()
		{}

		#region Getters
		public static PhotoCollection GetHomePics()
		{
			return Load("p.show_home = 1" + BY_ORDER);
		}

		/// <summary>
		/// a random full-size photo of the category, else any photo of it
		/// </summary>
		public static Photo GetRandomPic(MainCategory cat)
		{
			// Sorting by the boolean type = FULL_SIZE descending puts full-size photos first,
			// random() shuffles within each group, and LIMIT 1 keeps one; a category with no
			// photos gives null.
			PhotoCollection list = Load("p.category_id = @p0 ORDER BY p.type = @p1 DESC, random() LIMIT 1", cat.Id, (int) PhotoType.FULL_SIZE);
			return list.Count > 0 ? list[0] : null;
		}

		public static PhotoCollection GetThumbs(MainCategory cat)
		{
			return Load("p.category_id = @p0 AND p.type = @p1" + BY_ORDER, cat.Id, (int) PhotoType.THUMB);
		}

		/// <summary>
		/// the thumbs whose name or keywords hold the keyword, in any case
		/// </summary>
		public static PhotoCollection GetThumbs(Search search)
		{
			// Both conditions reuse @p1, and the keyword is wrapped in %, so "rED" becomes "%rED%"
			// and matches anywhere; SQLite's LIKE ignores case for ASCII letters.
			return Load("p.type = @p0 AND (p.name LIKE @p1 OR p.description LIKE @p1)" + BY_ORDER, (int) PhotoType.THUMB, "%" + search.Keyword + "%");
		}

		/// <summary>
		/// the thumb's set
		/// </summary>
		public static PhotoCollection GetPics(Photo thumb)
		{
			return Load("p.type = @p0 AND p.parent_id = @p1" + BY_ORDER, (int) PhotoType.FULL_SIZE, thumb.Id);
		}

		public static Photo GetPic(int id)
		{
			PhotoCollection list = Load("p.id = @p0", id);
			return list.Count > 0 ? list[0] : null;
		}

		internal static PhotoCollection Load(string where, params object[] values)
		{
			PhotoCollection list = new PhotoCollection();
			foreach(DataRow row in Db.Query(SELECT + where, values).Rows)
			{
				Photo photo = new Photo();
				photo.Id = Convert.ToInt32(row["id"]);
				photo.Folder = (string) row["folder"];
				photo.FileName = (string) row["file_name"];
				photo.Name = (string) row["name"];
				photo.Description = (string) row["description"];
				photo.Type = (PhotoType) Convert.ToInt32(row["type"]);
				photo.ParentPic = Convert.ToInt32(row["parent_id"]);
				photo.Order = Convert.ToInt32(row["sort_order"]);
				photo.ShowHome = Convert.ToInt32(row["show_home"]) != 0;
				photo.Width = Convert.ToInt32(row["width"]);
				photo.Height = Convert.ToInt32(row["height"]);
				// A NULL window_width marks a set shown without a popup, so SetDisplay stays null.
				if(row["window_width"] != DBNull.Value)
				{
					photo.SetDisplay = new SetFacade();
					photo.SetDisplay.WindowWidth = Convert.ToInt32(row["window_width"]);
					photo.SetDisplay.WindowHeight = Convert.ToInt32(row["window_height"]);
				}
				list.Add(photo);
			}

			return list;
		}
		#endregion

		#region Setters
		/// <summary>
		/// stores a new photo under the category and gives it its id
		/// </summary>
		public static void Add(Photo photo, MainCategory cat)
		{
			photo.Folder = cat.Name;
			// Values adds cat.Id as @p11 for category_id; the SELECT after the INSERT runs on the
			// same connection and returns the new row's id.
			photo.Id = Convert.ToInt32(Db.Scalar("INSERT INTO photos (" + FIELDS + ", category_id) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11); SELECT last_insert_rowid()", Values(photo, cat.Id)));
		}

		/// <summary>
		/// stores every field
		/// </summary>
		public static void Update(Photo photo)
		{
			// Here the extra value is the photo's own id, bound to @p11 in the WHERE clause.
			Db.Scalar("UPDATE photos SET (" + FIELDS + ") = (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10) WHERE id = @p11", Values(photo, photo.Id));
		}

		/// <summary>
		/// deletes the record; the file stays
		/// </summary>
		public static void Remove(Photo photo)
		{
			Db.Scalar("DELETE FROM photos WHERE id = @p0", photo.Id);
		}

		// the values of FIELDS, then the last one
		private static object[] Values(Photo photo, int last)
		{
			bool pop = photo.SetDisplay != null;
			// Null name and description are stored as empty strings, and the window size as NULL
			// when SetDisplay is null, which Load reads back as no popup.
			return new object[] {photo.FileName, photo.Name ?? string.Empty, photo.Description ?? string.Empty, (int) photo.Type, photo.ParentPic, photo.Order, photo.ShowHome ? 1 : 0,
				pop ? (object) photo.SetDisplay.WindowWidth : DBNull.Value, pop ? (object) photo.SetDisplay.WindowHeight : DBNull.Value, photo.Width, photo.Height, last};
		}
		#endregion
	}
}
