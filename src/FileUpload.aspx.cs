namespace Elbenor.Web
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		Summary description for fileupload.
	/// </summary>
	public class fileupload : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlInputFile uploadPic;

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		protected void btnUpload_OnCommand(object sender, System.Web.UI.WebControls.CommandEventArgs e)
		{
			// saved under its own name; nothing is saved when no file was chosen
			HttpPostedFile file = uploadPic.PostedFile;
			// GetFileName strips the client's folder path, so C:\pics\a.jpg is stored as a.jpg; a
			// later upload with the same name replaces it.
			if(file != null && file.FileName.Length > 0)
				file.SaveAs("c:\\temp\\" + System.IO.Path.GetFileName(file.FileName));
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
