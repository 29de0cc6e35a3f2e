namespace Elbenor.Web
{
	using System;
	using System.Text;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Elbenor.Biz;
	using Elbenor.Biz.Photography;
	using Elbenor.Biz.Factory;
	using Elbenor.Biz.Error;
	using Elbenor.Web.Facade;
	using Elbenor.Web.Controls;

	/// <summary>
	///		Summary description for Home.
	/// </summary>
	public class Home : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Image imgMain;

		private void Page_Load(object sender, System.EventArgs e)
		{
			SetUI();
		}
		
		private void SetUI()
		{
			PreloadImages();
			SetImageArray();
		}
		
		private void SetImageArray()
		{
			PhotoCollection list = PhotoFactory.GetHomePics();
			StringBuilder sb = new StringBuilder();

			// With no photos no homeList array is declared at all, so client script cannot assume
			// it exists; only the stock picture is shown.
			if(list.Count > 0)
			{
				imgMain.ImageUrl = list[0].ImageUrl;
				foreach(Photo photo in list)
				{
					sb.AppendFormat("{0}{1}{2}", "\"", photo.ImageUrl, "\",");
				}
				// Drops the comma after the last URL, e.g. "a.jpg","b.jpg", becomes
				// "a.jpg","b.jpg"; the Count check keeps the builder non-empty here.
				sb.Remove(sb.Length - 1, 1);
				RegisterArrayDeclaration("homeList", sb.ToString());
			}
			else
				imgMain.ImageUrl = "images/default.jpg";
		}

		
		private void PreloadImages()
		{
			// preload the layout imges
			ImageArrayScript layout = ScriptSingler.Instance.LayoutImages;
			RegisterClientScriptBlock(layout.Name, layout.ToString());

			// preload the rollover folks
			ImageArrayScript rollovers = ScriptSingler.Instance.RollOvers;
			RegisterClientScriptBlock(rollovers.Name, rollovers.ToString());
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
