namespace Elbenor.Web
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		Summary description for Navigator.
	///		This "widget" will be used on the majority of pages.
	///		It provides a search field, so the user can quickly search
	///		for keywords
	/// </summary>
	public abstract class Navigator : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.TextBox txtSearch;

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		protected void btnSearch_OnCommand(object sender, System.Web.UI.WebControls.CommandEventArgs e)
		{
			// Clearing thumbList before leaving means the next page finds no list kept from an
			// earlier search.
			Session["thumbList"] = null;
			// UrlEncode keeps spaces, ampersands and similar characters in the term from breaking
			// the query string.
			Response.Redirect("PhotoList.aspx?search=" + Server.UrlEncode(txtSearch.Text));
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
