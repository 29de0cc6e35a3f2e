namespace Elbenor.Web.admin
{
	using System;
	using System.Drawing;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Elbenor.Biz;
	using Elbenor.Biz.Categories;
	using Elbenor.Biz.Photography;
	using Elbenor.Biz.Factory;
	using Elbenor.Biz.Error;
	using Elbenor.Web.Controls;
	using Elbenor.Web.Facade;

	/// <summary>
	///		Summary description for Pics.
	/// </summary>
	public class Pics : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DropDownList cboDirs;
		protected System.Web.UI.WebControls.DropDownList cboFilter;
		protected System.Web.UI.WebControls.DropDownList cboPager;
		protected System.Web.UI.WebControls.RadioButtonList rbView;
		protected System.Web.UI.WebControls.Repeater rptPager;
		protected System.Web.UI.WebControls.Repeater rptFilePics;
		protected System.Web.UI.WebControls.Repeater rptCatPics;
		protected System.Web.UI.WebControls.LinkButton pageNumber;
		protected CategoryCollection catList;
		protected MainCategory mainCat;
		protected PhotoFileCollection photoList;
		protected FilterType filter;
		protected int pageSize;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// check if the user is session is valid
			if(Session["user"] == null)
				Response.Redirect("Default.aspx", true);

			// The redirect above ends the request, so only signed-in sessions get here; first load
			// fills the lists before GetData reads their selections.
			if(!this.IsPostBack)
			{
				SetUI();
				GetData();
				BindData();
			}
			else
			{
				GetData();
			}
		}
		
		/// <summary>
		/// Runs after the page renders; keeping the list and filter in the session lets the next
		/// postback's GetData reuse them instead of reloading.
		/// </summary>
		private void Page_Unload(object sender, EventArgs e)
		{
			// the redirect to the log-in page leaves no list to keep
			if(photoList == null)
				return;
			Console.Write(photoList.Xml);
			Session["photoList"] = photoList;
			Session["filter"] = filter;
		}

		private void Page_Error(object sender, System.EventArgs e)
		{
			
		}
		
		// will set up elements that are only set once
		private void SetUI()
		{
			// set branches drop down
			SmartNavigation = true;
			foreach(Category cat in CatSingler.Instance.MainCategories)
				cboDirs.Items.Add(ListItem.FromString(cat.Name.ToLower()));
			// GetData reads SelectedItem of each drop-down right after SetUI, so every list gets a
			// selection here.
			cboDirs.SelectedIndex = 0;
			
			// set filter drop down
			cboFilter.Items.AddRange(new ListItem[] {new ListItem(FilterType.FILES.ToString(), ((int) FilterType.FILES).ToString()), new ListItem(FilterType.CATEGORIES.ToString(), ((int) FilterType.CATEGORIES).ToString())});
			cboFilter.SelectedIndex = 0;
			
			// set the pager drop down
			cboPager.Items.AddRange(new ListItem[] {new ListItem("10", "10"), new ListItem("20", "20"), new ListItem("30", "30"), new ListItem("40", "40")});
			cboPager.SelectedIndex = 0;
		}
		
		// get the data based on branch selection
		private void GetData()
		{
			// A saved filter wins over the drop-down, so changing cboFilter alone does not switch
			// the view while Session["filter"] is set; item text equals the FilterType name, which
			// Enum.Parse needs.
			filter = Session["filter"] == null ? (FilterType) Enum.Parse(typeof(FilterType), cboFilter.SelectedItem.Text) : (FilterType) Session["filter"];
			pageSize = Convert.ToInt32(cboPager.SelectedItem.Value);

			catList = CatSingler.Instance.MainCategories;
			// Looked up by the lower-cased name shown in cboDirs.
			mainCat = (MainCategory) catList[cboDirs.SelectedItem.Text];
			if(Session["photoList"] == null)
			{
				// force the facade to clear its ref
				mainCat.PhotoFiles = null;
				mainCat.Photos = null;
				
				photoList = filter == FilterType.FILES ? mainCat.PhotoFiles : mainCat.Photos;

				// set pagesize
				photoList.PageSize = pageSize;
			}
			else
				photoList = (PhotoFileCollection) Session["photoList"];
		}
		
		// bind the data to the ui
		private void BindData()
		{
			// build the pages for the paging dropdown
			int[] pages = new int[photoList.PageCount];
			// Fills pages with 1 to PageCount, e.g. PageCount 3 gives {1, 2, 3}; with PageCount 0
			// the pager binds no items.
			for(int i = 1; i <= photoList.PageCount;)
				pages[i - 1] = i++;

			rptPager.DataSource = pages;
			rptPager.DataBind();

			// set up the datagrid for "browsing" photos as thumbnails
			switch(filter)
			{
				case FilterType.CATEGORIES :
				{
					// hide the other and turn off state
					rptFilePics.Visible = false;
					// Keeps the hidden repeater's rows out of view state, so only the visible view
					// is carried across postbacks.
					rptFilePics.EnableViewState = false;

					// show the desired and keep state
					rptCatPics.Visible = true;
					rptCatPics.EnableViewState = true;

					rptCatPics.DataSource = photoList.View();
					rptCatPics.DataBind();
					break;
				}
				case FilterType.FILES :
				{
					// hide the other and turn off state
					rptCatPics.Visible = false;
					rptCatPics.EnableViewState = false;
					
					// show the desired and keep state
					rptFilePics.Visible = true;
					rptFilePics.EnableViewState = true;

					rptFilePics.DataSource = photoList.View();
					rptFilePics.DataBind();
					break;
				}
			}
			
			// register the js script block
			ImageArrayScript imgScript = ScriptFactory.GetImages(photoList.View(), "imagelist", "imgList", "../");
			RegisterClientScriptBlock(imgScript.Name, imgScript.ToString());
		}

		protected void cboPager_OnSelectedIndexChanged(object sender, System.EventArgs e)
		{
			// pageSize already holds the newly picked value, read by GetData during this
			// postback's Page_Load, which runs before change events.
			photoList.PageSize = pageSize;
			BindData();
		}

		/// <summary>
		/// Unlike GetData this ignores Session["filter"] and takes the filter from the drop-down,
		/// then reloads the list for the new category.
		/// </summary>
		protected void cboDirs_OnSelectedIndexChanged(object sender, System.EventArgs e)
		{
			// grab the new cat
			mainCat = (MainCategory) catList[cboDirs.SelectedItem.Text];
			// grab the view state
			filter = (FilterType) Enum.Parse(typeof(FilterType), cboFilter.SelectedItem.Text);
			// force the facade to clear its ref
			mainCat.PhotoFiles = null;
			mainCat.Photos = null;
				
			photoList = filter == FilterType.FILES ? mainCat.PhotoFiles : mainCat.Photos;

			// set pagesize
			photoList.PageSize = pageSize; 

			BindData();
		}

		#region ItemDataBound handling
		
		// occurs when "files not categorized" are bound to the repeater
		protected void rptFilePics_OnItemDataBound(object sender, RepeaterItemEventArgs e)
		{
			if(e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				PhotoFile pic = (PhotoFile) e.Item.DataItem;

				if(e.Item.ItemType != ListItemType.Header && e.Item.ItemType != ListItemType.Footer)
					SetPicScale((System.Web.UI.WebControls.Image) e.Item.FindControl("imgFilePic"), pic);

				((TextBox) e.Item.FindControl("txtFileKeywords")).Text = mainCat.Name.ToLower();
			}
		}

		// occurs when photos are bound to the repeater to display as thumbnails
		protected void rptCatPics_OnItemDataBound(object sender, RepeaterItemEventArgs e)
		{
			if(e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				Photo pic = (Photo) e.Item.DataItem;

				if(e.Item.ItemType != ListItemType.Header && e.Item.ItemType != ListItemType.Footer)
					SetPicScale((System.Web.UI.WebControls.Image) e.Item.FindControl("imgCatPic"), pic);

				// The parent id box is filled only for full-size photos with a positive parent;
				// otherwise it keeps its template text.
				if(pic.Type == PhotoType.FULL_SIZE && pic.ParentPic > 0)
					((TextBox) e.Item.FindControl("txtCatParentId")).Text = pic.ParentPic.ToString();
			}
		}

		// scale the clients pictures
		private void SetPicScale(System.Web.UI.WebControls.Image img, PhotoFile pic)
		{
			// Both sides use the same factor, Height / 100 + 1 in integer math, to keep the aspect
			// ratio, e.g. 450 x 600 gives factor 7 and 64 x 85.
			img.Height = pic.Height / (pic.Height / 100 + 1);
			img.Width = pic.Width / (pic.Height / 100 + 1);
		}
		#endregion

		#region Command Event Handling
		
		protected void rptPaging_OnCommand(object sender, System.Web.UI.WebControls.RepeaterCommandEventArgs e)
		{
			switch(e.CommandName)
			{
				// Pager item 0 is page 1, matching the 1-based numbers bound in BindData.
				case "page"	:	photoList.Page = e.Item.ItemIndex + 1; break;
				case "back"	:	photoList.Page = photoList.Page - 1; break;
				case "next"	:	photoList.Page = photoList.Page + 1; break;
			}

			BindData();
		}
		
		protected void rptFilePics_OnCommand(object sender, System.Web.UI.WebControls.RepeaterCommandEventArgs e)
		{
			switch(e.CommandName)
			{
				case "add" :
				{
					// The row index counts within the current page, so it is applied to the
					// current-page view, not the whole list.
					PhotoFile pic = (PhotoFile) mainCat.PhotoFiles.View(PageType.CURRENT)[e.Item.ItemIndex];
					Photo photo = new Photo();
					photo.FileName = pic.FileName;
					photo.Height = pic.Height;
					photo.Width = pic.Width;
					photo.Name = ((TextBox) e.Item.FindControl("txtFileName")).Text.Trim();
					photo.Description = ((TextBox) e.Item.FindControl("txtFileKeywords")).Text.Trim();
					photo.Type = ((CheckBox) e.Item.FindControl("chkFileThumb")).Checked ? PhotoType.THUMB : PhotoType.FULL_SIZE;

					// remove the photo from the file collection
					mainCat.PhotoFiles.Remove(pic);

					// add the photo to the db and cat
					PhotoFactory.Add(photo, mainCat);

					BindData();
					
					break;
				}
			}
		}
		
		protected void rptCatPics_OnCommand(object sender, System.Web.UI.WebControls.RepeaterCommandEventArgs e)
		{
			switch(e.CommandName)
			{
				case "save" :
				{
					// the number boxes' validators
					if(!IsValid)
						break;
					Photo pic = (Photo) mainCat.Photos.View(PageType.CURRENT)[e.Item.ItemIndex];
					pic.Name = ((TextBox) e.Item.FindControl("txtCatName")).Text.Trim();
					pic.Description = ((TextBox) e.Item.FindControl("txtCatKeywords")).Text.Trim();
					pic.Type = ((CheckBox) e.Item.FindControl("chkCatThumb")).Checked ? PhotoType.THUMB : PhotoType.FULL_SIZE;
					TextBox order = (TextBox) e.Item.FindControl("txtOrder");
					// An empty box means order 0; Convert.ToInt32 throws on non-numeric text, so
					// this depends on the IsValid check above.
					pic.Order = order.Text.Length > 0 ? Convert.ToInt32(order.Text) : 0;
					if(pic.Type == PhotoType.FULL_SIZE)
					{
						TextBox tb = (TextBox) e.Item.FindControl("txtCatParentId");
						// An empty parent box leaves ParentPic as it was rather than clearing it.
						if(tb.Text.Length > 0)
							pic.ParentPic = Convert.ToInt32(tb.Text);
						pic.ShowHome = ((CheckBox) e.Item.FindControl("chkCatHome")).Checked;
					}
					else if(pic.Type == PhotoType.THUMB)
					{
						// if we need to set up the popup properties
						if(((CheckBox) e.Item.FindControl("chkCatPop")).Checked)
						{
							string width = ((TextBox) e.Item.FindControl("txtCatWidth")).Text;
							string height = ((TextBox) e.Item.FindControl("txtCatHeight")).Text;
							pic.SetDisplay = new SetFacade();
							// A blank width or height falls back to a 400 x 300 popup window;
							// unticking the box removes the settings.
							pic.SetDisplay.WindowWidth = width.Length == 0 ? 400 : Convert.ToInt32(width);
							pic.SetDisplay.WindowHeight = height.Length == 0 ? 300 : Convert.ToInt32(height);
						}
						else
							pic.SetDisplay = null;
					}
					
					// update the db and cat
					PhotoFactory.Update(pic);
					
					BindData();

					break;
				}
				case "delete" :
				{
					Photo pic = (Photo) mainCat.Photos.View()[e.Item.ItemIndex];
					// remove the relationship
					PhotoFactory.Remove(pic);
					// remove the photo from the photo collection
					mainCat.Photos.Remove(pic);
					
					BindData();

					break;
				}
			}
		}
		#endregion
		
		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
			this.Unload += new System.EventHandler(this.Page_Unload);
			this.Error += new System.EventHandler(this.Page_Error);
		}
		#endregion
	}
}
