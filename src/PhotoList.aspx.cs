/*
 * Shows a paged grid of up to nine photo thumbnails, for a main category taken from the "cat"
 * query value or for a "search" query, next to one large main picture. GetData builds or restores
 * the thumbnail collection. A collection kept in session takes priority; otherwise the factory is
 * asked for a category or a search, and with neither value the visitor is redirected to
 * Default.aspx. Page_Load clears the session copy on first load, and Page_Unload stores the
 * collection again, so later postbacks from the paging and thumbnail buttons work on the same
 * collection. Clicking a thumbnail puts its picture set in the main image and emits a client
 * script that preloads every picture of that set.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Elbenor.Biz.Photography;
using Elbenor.Biz.Categories;
using Elbenor.Biz.Factory;

namespace Elbenor.Web
{
  public class PhotoList : System.Web.UI.Page
  {
    protected System.Web.UI.WebControls.Label lblMain;
    protected System.Web.UI.WebControls.Label lblPhotoPaging;
    protected System.Web.UI.WebControls.Image imgMain;
    protected System.Web.UI.HtmlControls.HtmlAnchor lnkLeft;
    protected System.Web.UI.HtmlControls.HtmlAnchor lnkRight;
    /// <summary>
    /// Kept across requests in Session["thumbList"], so the paging state it holds carries from one
    /// postback to the next.
    /// </summary>
    protected PhotoCollection thumbList;

    /// <summary>
    /// Items of the page currently shown, filled by SetThumbs and read by SetThumb through a
    /// one-based slot index.
    /// </summary>
    private ArrayList thumbs;

    #region Event Handlers

    private void Page_Load(object sender, System.EventArgs e)
    {
      if (!IsPostBack)
      {
        // Clearing the session copy first makes GetData build a new collection from the query
        // string instead of reusing one from an earlier visit.
        Session["thumbList"] = null;
        GetData();
        SetThumbs();
        lblMain.Visible = false;
      }
      else
      {
        // On postback only the collection is restored; the slots are refilled only when a paging
        // handler calls SetThumbs.
        GetData();
      }

      // Arrows and photo counter are hidden on every request; btnThumb_OnCommand runs after Load
      // and shows them again when the clicked set has more than one picture.
      lnkLeft.Visible = false;
      lnkRight.Visible = false;
      lblPhotoPaging.Visible = false;
    }

    private void Page_Unload(object sender, System.EventArgs e)
    {
      // Unload runs after the event handlers, so the collection saved here includes any page
      // change made during this request.
      Session["thumbList"] = thumbList;
    }

    #endregion

    #region "Main Pic"

    /// <summary>
    /// The random picture is shown only when its file exists; otherwise the image URL is left as it
    /// was.
    /// </summary>
    private void SetMainPic(MainCategory mainCat)
    {
      Photo photo = PhotoFactory.GetRandomPic(mainCat);
      if (photo.FileExists)
      {
        imgMain.ImageUrl = photo.ImageUrl;
      }
    }

    private void SetMainPic(PhotoCollection searchList)
    {
      // Picks a random search hit and then a random picture from its set, or the hit itself when
      // its set is empty.
      Photo thumb = searchList[new Random().Next(searchList.Count)];
      PhotoCollection pics = PhotoFactory.GetPics(thumb);

      Photo pic = pics.Count > 0 ? pics[new Random().Next(pics.Count)] : thumb;
      if (pic.FileExists)
      {
        imgMain.ImageUrl = pic.ImageUrl;
      }
    }

    #endregion

    #region Buttons

    protected void btnThumb_OnCommand(object sender, CommandEventArgs e)
    {
      // The command argument is the one-based slot number, so slot 1 maps to index 0 of the list
      // returned by View().
      int thumbIndex = Convert.ToInt32(e.CommandArgument) - 1;
      Photo thumb = (Photo)thumbList.View()[thumbIndex];

      PhotoCollection pics = PhotoFactory.GetPics(thumb);

      #region "ImageCursor Control"

      // With one picture or none there is nothing to step through, so the arrows stay hidden as
      // Page_Load left them.
      if (pics.Count > 1)
      {
        lnkLeft.Visible = true;
        lnkRight.Visible = true;

        lblPhotoPaging.Visible = true;
        lblPhotoPaging.Text = pics.CurrentRecordText;
      }

      #endregion
      #region "Preloader"

      System.Text.StringBuilder startup =
        new System.Text.StringBuilder("<script language=\"javascript\"> {\n");

      // The array gets at least one slot, even for an empty set, where only the thumbnail itself
      // is preloaded.
      startup.AppendFormat("var imgList = new Array({0});\n",
        pics.Count == 0 ? 1 : pics.Count);

      string firstPhoto;

      if (pics.Count > 0)
      {
        firstPhoto = pics[0].ImageUrl;
        // For each picture the script creates an Image sized to it and sets its src so the browser
        // fetches it; a set of three yields img0 to img2 stored in imgList[0] to imgList[2].
        for (int c = 0; c < pics.Count; c++)
        {
          startup.Append(
           string.Format("var img{0} = new Image({1}, {2});\n",
           c.ToString(), pics[c].Width.ToString(), pics[c].Height.ToString()));

          startup.Append(string.Format("img{0}.src = '{1}';\n",
            c.ToString(), pics[c].ImageUrl));

          startup.AppendFormat("imgList[{0}] = img{0};\n", c.ToString());
        }
      }
      else
      {
        // With an empty set the clicked thumbnail's own image becomes the main picture.
        firstPhoto = thumb.ImageUrl;
        startup.Append(
          string.Format("var img0 = new Image({0}, {1});\n",
          thumb.Width.ToString(), thumb.Height.ToString()));

        startup.Append(string.Format("img0.src = '{0}';\n",
          thumb.ImageUrl));
      }

      startup.Append("}</").Append("script>");

      // Registered under the key "imgList", so one such block is emitted per request.
      RegisterClientScriptBlock("imgList", startup.ToString());

      #endregion

      lblMain.Visible = true;
      lblMain.Text = thumb.Name.ToUpper();

      imgMain.ImageUrl = firstPhoto;
    }

    /// <summary>
    /// Back and Next buttons for thumbs
    /// </summary>
    protected void imgThumb_OnCommand(object sender, CommandEventArgs e)
    {
      // Command names other than "next" and "back" are ignored.
      switch (e.CommandName)
      {
        case "next":
          SetThumbs(PageType.NEXT);
          break;

        case "back":
          SetThumbs(PageType.BACK);
          break;
      }
    }
    #endregion

    #region Setters

    /// <summary>
    /// Tags 1 to 4 are main category ids; 5 and any other value fall to the search results heading.
    /// </summary>
    private void SetTitle(int tag)
    {
      switch (tag)
      {
        case 1:
          ((Image)FindControl("imgTitle")).ImageUrl =
            "images/layout/advert_heading.gif";
          break;
        case 2:
          ((Image)FindControl("imgTitle")).ImageUrl =
            "images/layout/celebrity_heading.gif";
          break;
        case 3:
          ((Image)FindControl("imgTitle")).ImageUrl =
            "images/layout/lifestyle_heading.gif";
          break;
        case 4:
          ((Image)FindControl("imgTitle")).ImageUrl =
            "images/layout/personal_heading.gif";
          break;
        default:
          ((Image)FindControl("imgTitle")).ImageUrl =
            "images/layout/searchresults_heading.gif";
          break;
      }
    }

    private void SetThumbs()
    {
      SetThumbs(PageType.CURRENT);
    }

    private void SetThumbs(PageType page)
    {
      thumbs = thumbList.View(page);

      // Paging buttons are shown only when the whole collection has at least one item.
      if (thumbList.Count == 0)
      {
        FindControl("btnThumbBack").Visible = false;
        FindControl("btnThumbNext").Visible = false;
      }
      else
      {
        FindControl("btnThumbBack").Visible = true;
        FindControl("btnThumbNext").Visible = true;
      }

      ((Label)FindControl("lblPaging")).Text = thumbList.CurrentPageText;

      // Slots are numbered 1 to 9, matching the PageSize of 9 set in GetData.
      for (int i = 1; i < 10; i++)
      {
        SetThumb(i, page);
      }
    }

    private void SetThumb(int index, PageType page)
    {
      Image thumbBg = (Image)FindControl("imgLineThumb" + index.ToString());

      Image thumb = (Image)FindControl("imgThumb" + index.ToString());
      Image thumbPop = (Image)FindControl("imgThumbPop" + index.ToString());

      HtmlAnchor thumbLink = (HtmlAnchor)
        FindControl("lnkThumb" + index.ToString());

      LinkButton thumbBtn = (LinkButton)
        FindControl("btnThumb" + index.ToString());

      Label thumbName = (Label)FindControl("lblThumb" + index.ToString());

      // Slots beyond the items on this page hide all their controls; for example, slots 5 to 9
      // when the page holds four items.
      if (index <= thumbs.Count)
      {
        Photo currentThumb = (Photo)thumbs[index - 1];

        thumbBg.Visible = true;
        thumbName.Visible = true;
        thumbName.Text = currentThumb.Name.ToUpper();

        // A thumbnail with SetDisplay settings opens the picture book in a popup sized by them;
        // otherwise its postback button loads the set into the main picture.
        if (currentThumb.SetDisplay != null)
        {
          thumb.Visible = false;
          thumbPop.Visible = true;

          thumbBtn.Visible = false;
          thumbLink.Visible = true;

          thumbPop.ImageUrl = currentThumb.ImageUrl;

          thumbLink.HRef = string.Format(
            "javascript:popWin('popups/PicBook.aspx?thumb={0}', {1}, {2})",
            currentThumb.Id, currentThumb.SetDisplay.WindowWidth,
            currentThumb.SetDisplay.WindowHeight);
        }
        else
        {
          thumb.Visible = true;
          thumbPop.Visible = false;

          thumbBtn.Visible = true;
          thumbLink.Visible = false;

          thumb.ImageUrl = currentThumb.ImageUrl;
        }
      }
      else
      {
        thumbBg.Visible = false;
        thumb.Visible = false;
        thumbPop.Visible = false;

        thumbLink.Visible = false;
        thumbBtn.Visible = false;

        thumbName.Visible = false;
      }
    }

    #endregion

    #region Getters

    private void GetData()
    {
      if (Session["thumbList"] != null)
      {
        #region "Remembered"

        thumbList = (PhotoCollection)Session["thumbList"];

        #endregion
      }
      else if (Request["cat"] != null)
      {
        #region "New Cat"

        double catId;

        // Only whole numbers in invariant format parse; anything unparsable or outside 1 to 5
        // falls back to category 2, so "7" or "abc" both give 2.
        if (!double.TryParse(Request["cat"],
          System.Globalization.NumberStyles.Integer,
          System.Globalization.NumberFormatInfo.InvariantInfo, out catId) ||
          catId < 1 || catId > 5)
        {
          catId = 2;
        }

        // Category n is read from index n - 1 of the main category list.
        MainCategory cat = (MainCategory)CatSingler.Instance.MainCategories[
          Convert.ToInt32(catId) - 1];

        thumbList = PhotoFactory.GetThumbs(cat);

        // The heading is chosen by the category's own Id rather than the query value.
        SetTitle(cat.Id);

        if (thumbList.Count > 0)
        {
          SetMainPic(cat);
        }

        #endregion
      }
      else if (Request["search"] != null)
      {
        #region "New Search"

        thumbList = PhotoFactory.GetThumbs(new Search(Request["search"]));

        SetTitle(5);

        if (thumbList.Count > 0)
        {
          SetMainPic(thumbList);
        }

        #endregion
      }
      else
      {
        Response.Redirect("Default.aspx");
      }

      // Nine items per page, matching the nine slots filled by SetThumbs.
      thumbList.PageSize = 9;
    }

    #endregion

    override protected void OnInit(EventArgs e)
    {
      // Load and Unload handlers are attached before base.OnInit runs.
      InitializeComponent();
      base.OnInit(e);
    }		
    private void InitializeComponent()
    {    
      this.Load += new System.EventHandler(this.Page_Load);
      this.Unload += new EventHandler(Page_Unload);
    }
  }
}
