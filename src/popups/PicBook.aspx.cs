namespace Elbenor.Web.popups
{
	using System;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Text;
	using Elbenor.Biz.Factory;
	using Elbenor.Biz.Photography;

	/// <summary>
	///		Summary description for PicBook.
	/// </summary>
	public class PicBook : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Image imgMain;
		protected System.Web.UI.WebControls.Label lblMain;
		protected PhotoCollection imgList;
		protected System.Web.UI.WebControls.Label lblPhotoPaging;
		
		private int thumbId;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				if(Request["thumb"] != null)
				{
					// Convert.ToInt32 throws on non-numeric thumb values; without a thumb
					// parameter nothing is loaded and the page keeps its markup defaults.
					thumbId = Convert.ToInt32(Request["thumb"]);
					GetData();
				}
			}
		}

		private void GetData()
		{
			// grab the thumb's id and return its collection
			Photo pic = PhotoFactory.GetPic(thumbId);
			imgList = PhotoFactory.GetPics(pic);

			// need the script to place rollover in the big pic, and within lightbox popup
			StringBuilder sb = new StringBuilder("<script language=\"javascript\"> {\n");
			// Never sized 0: with no photos the array is declared new Array(1).
			sb.AppendFormat("var imgList = new Array({0});\n", imgList.Count == 0 ? 1 : imgList.Count);
			// set the main image
			string imgMainSource;
			
			// do we want to return the stock pic
			if(imgList.Count > 0)
			{
				// "../" is prepended because this page sits in the popups folder.
				imgMainSource = "../" + imgList[0].ImageUrl;

				// build the photo info script
				for(int i = 0; i < imgList.Count; i++)
				{
					sb.Append(string.Format("var img{0} = new Image({1}, {2});\n", i.ToString(), imgList[i].Width.ToString(), imgList[i].Height.ToString()));
					sb.Append(string.Format("img{0}.src = '{1}{2}';\n", i.ToString(), "../", imgList[i].ImageUrl));
					sb.AppendFormat("imgList[{0}] = img{0};\n", i.ToString());
				}
			
				lblMain.Visible = true;
				lblMain.Text = pic.Name;
			}
			else
			{
				imgMainSource = "../images/default.jpg";

				sb.Append("var img0 = new Image(247, 319);\n");
				sb.Append(string.Format("img0.src = '{0}';\n", imgMainSource));
			}

			sb.Append("}" + "</" + "script>");

			RegisterClientScriptBlock("imgList", sb.ToString());
			
			imgMain.ImageUrl = imgMainSource;

			lblPhotoPaging.Text = imgList.CurrentRecordText;

		}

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
		}
		#endregion
	}
}
