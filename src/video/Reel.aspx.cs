namespace Elbenor.Web.video
{
	using System;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		Summary description for Reel.
	/// </summary>
	public class Reel : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl tagObject;
		protected System.Web.UI.HtmlControls.HtmlGenericControl tagSrc;
		protected System.Web.UI.HtmlControls.HtmlGenericControl tagHref;
		protected System.Web.UI.HtmlControls.HtmlGenericControl tagEmbed;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Evaluates the page's binding expressions on every request, postbacks included.
			this.DataBind();
		}

		#region Properties
		public string Height
		{
			get
			{
				// Request looks in the query string, form, cookies and server variables; a value
				// found is HTML-encoded before use, and an absent one falls back to 196.
				if(Request["height"] != null)
					return HttpUtility.HtmlEncode(Request["height"]);

				return "196";
			}
		}

		public string Width
		{
			get
			{
				// Same rule for width, with 240 as the default.
				if(Request["width"] != null)
					return HttpUtility.HtmlEncode(Request["width"]);

				return "240";
			}
		}

		public string Movie
		{
			get
			{
				if(Request["movie"] != null)
					return HttpUtility.HtmlEncode(Request["movie"]);

				return "skating.mov";
			}
		}

		public string Image
		{
			get
			{
				if(Request["image"] != null)
					return HttpUtility.HtmlEncode(Request["image"]);

				return "skating_thumb.jpg";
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
		}
		#endregion
	}
}
