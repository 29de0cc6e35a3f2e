namespace Elbenor.Biz.Photography
{
	using System;
	using System.Collections;
	using System.Security;
	using System.Text;

	/// <summary>
	/// A list of photo files, seen a page at a time
	/// </summary>
	public class PhotoFileCollection : CollectionBase
	{
		private int pageSize = 10;
		private int page = 1;

		#region Paging
		/// <summary>
		/// Setting it again keeps the current page
		/// </summary>
		public int PageSize
		{
			get { return pageSize; }
			set { pageSize = value; }
		}

		public int PageCount
		{
			get { return Math.Max(1, (Count + pageSize - 1) / pageSize); }
		}

		/// <summary>
		/// counts from 1 and stays in range
		/// </summary>
		public int Page
		{
			get { return Math.Min(page, PageCount); }
			set { page = Math.Max(1, Math.Min(value, PageCount)); }
		}

		public ArrayList View()
		{
			return View(PageType.CURRENT);
		}

		/// <summary>
		/// moves a page back or on, and returns the page's items
		/// </summary>
		public ArrayList View(PageType type)
		{
			if(type == PageType.NEXT)
				Page = Page + 1;
			else if(type == PageType.BACK)
				Page = Page - 1;

			int start = (Page - 1) * pageSize;
			return new ArrayList(InnerList.GetRange(start, Math.Min(pageSize, Count - start)));
		}

		public string CurrentPageText
		{
			get { return string.Format("{0} of {1}", Page, PageCount); }
		}

		/// <summary>
		/// the first record of the current page, "0 of 0" when empty
		/// </summary>
		public string CurrentRecordText
		{
			get { return string.Format("{0} of {1}", Math.Min((Page - 1) * pageSize + 1, Count), Count); }
		}
		#endregion

		internal void Add(PhotoFile pic)
		{
			InnerList.Add(pic);
		}

		public void Remove(PhotoFile pic)
		{
			InnerList.Remove(pic);
		}

		public string Xml
		{
			get
			{
				StringBuilder sb = new StringBuilder("<photos>");
				foreach(PhotoFile pic in InnerList)
					sb.AppendFormat("<photo url=\"{0}\" width=\"{1}\" height=\"{2}\" />", SecurityElement.Escape(pic.ImageUrl), pic.Width, pic.Height);

				return sb.Append("</photos>").ToString();
			}
		}
	}

	/// <summary>
	/// A list of catalogued photos
	/// </summary>
	public class PhotoCollection : PhotoFileCollection
	{
		public Photo this[int index]
		{
			get { return (Photo) InnerList[index]; }
		}
	}
}
