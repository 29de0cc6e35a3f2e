namespace Elbenor.Web.admin
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Elbenor.Biz;
	using Elbenor.Biz.Factory;
	using Elbenor.Biz.Error;
	using Elbenor.Web.Controls;

	/// <summary>
	///		Summary description for Default.
	/// </summary>
	public class Default : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox txtUserName;
		protected System.Web.UI.WebControls.TextBox txtPass;
		protected System.Web.UI.WebControls.Label lblUserName;
		protected System.Web.UI.WebControls.Label lblPass;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Prefills the last signed-in name only on first load; on postback the box already
			// holds what was typed.
			if(!this.IsPostBack && Session["user"] != null)
			{
				txtUserName.Text = (string) Session["user"];
			}
		}
		
		protected void btnLogin_OnCommand(object sender, System.Web.UI.WebControls.CommandEventArgs e)
		{
			if(this.IsValid)
			{
				// Any other LoginCode value matches no case and leaves both labels as they were.
				switch(AdminSingler.Instance.Login(txtUserName.Text.Trim(), txtPass.Text.Trim()))
				{
					case LoginCode.OK :
					{
						// This session value is what Pics.aspx checks; without it that page sends
						// the user back here.
						Session["user"] = txtUserName.Text.Trim();
						// Redirect ends the request, so the break below is not reached.
						Response.Redirect("Pics.aspx");
						break;
					}
					case LoginCode.INVALID_PW :
					{
						lblUserName.Visible = false;
						lblPass.Visible = true;
						break;
					}
					case LoginCode.INVALID_NAME :
					{
						lblUserName.Visible = true;
						lblPass.Visible = false;
						break;
					}
				}
			}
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
