namespace Elbenor.Web.Facade
{
	using System;
	using System.Text;
	using System.Collections;
	using Elbenor.Biz.Photography;

	/// <summary>
	/// This singler handles all js image scripts
	/// </summary>
	public class ScriptSingler
	{
		/// <summary>
		/// One shared instance for the application domain, built on first use; its cached scripts
		/// are shared by every request.
		/// </summary>
		private static ScriptSingler singleInstance;

		ImageArrayScript rollOverScript;
		ImageArrayScript layoutScript;

		private ScriptSingler()
		{}

		public static ScriptSingler Instance
		{
			get
			{
				if(singleInstance == null)
					singleInstance = new ScriptSingler();

				return singleInstance;
			}
		}

		public ImageArrayScript RollOvers
		{
			get
			{
				// Built once and reused afterwards, so changes to the image lists in ScriptFactory
				// show only after the application restarts.
				if(rollOverScript == null)
					rollOverScript = ScriptFactory.GetRollOvers();

				return rollOverScript;
			}
		}

		public ImageArrayScript LayoutImages
		{
			get
			{
				if(layoutScript == null)
					layoutScript = ScriptFactory.GetLayoutImages();

				return layoutScript;
			}
		}
	}

	/// <summary>
	/// Script blocks are for linking in javascript tags
	/// </summary>
	public class Script
	{
		// static class fields
		protected const string BEGIN = "<script language=\"javascript\">\n";
		protected const string END = "</script>";

		// The name to give to this script block
		private string scriptName;

		public Script(string name)
		{
			scriptName = name;
		}

		/// <summary>
		/// The name to give this script block
		/// </summary>
		public string Name
		{
			get { return scriptName; }
			set { scriptName = value; }
		}
	}

	/// <summary>
	/// This derived class contains javascript image arrays
	/// </summary>
	public class ImageArrayScript : Script
	{
		// class constants
		protected const string ARRAY_INIT = "var {0} = new Array({1});\n";
		
		// the name to give this arrays
		private string listName;
		// keeps track of how many images are in array
		private int size = 0;
		// holds the image source array 
		private StringBuilder imageString = new StringBuilder();

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="scriptName"></param>
		/// <param name="listName"></param>
		public ImageArrayScript(string scriptName, string listName) : base(scriptName)
		{
			this.listName = listName;
		}

		/// <summary>
		/// The name to give the source array
		/// </summary>
		public string ArrayName
		{
			get { return listName; }
			set { listName = value; }
		}

		/// <summary>
		/// tells you how many images are in this script
		/// </summary>
		public int ArraySize
		{
			get { return size; }
		}

		/// <summary>
		/// Will add an img to the script, notice the dimensions string
		/// kinda assumes the user a has the proper syntax, use the other overloads
		/// otherwise
		/// </summary>
		/// <param name="source"></param>
		/// <param name="dimensions"></param>
		public void AddImage(string source, string dimensions)
		{
			// Each call appends one pair of statements at the next index, e.g. with size 2:
			// layoutList[2] = new Image(); layoutList[2].src = "x.gif"; size then becomes 3,
			// keeping indexes contiguous from 0.
			string image = string.Format("{0}[{1}]", listName, size.ToString());
			imageString.Append(image).Append(" = new Image(")
				.Append(dimensions).Append("); ")
				.Append(image).Append(".src = ")
				.Append("\"").Append(source).Append("\";\n");
			
			// we keep count of our images
			size++;
		}

		/// <summary>
		/// a wrapper overload, takes in ints, and transforms them into a string
		/// </summary>
		/// <param name="source"></param>
		/// <param name="width"></param>
		/// <param name="height"></param>
		public void AddImage(string source, int width, int height)
		{
			// Width 84 and height 28 become "84,28", the argument list of the client Image
			// constructor.
			AddImage(source, string.Format("{0},{1}", width.ToString(), height.ToString()));
		}

		/// <summary>
		/// A wrapper overload for just source, useful for preloading files
		/// </summary>
		/// <param name="source"></param>
		public void AddImage(string source)
		{
			// Empty dimensions produce new Image(), so the browser uses the file's own size.
			AddImage(source, string.Empty);
		}

		/// <summary>
		/// returns the fully qualified tag and arrays
		/// </summary>
		public string ScriptString
		{
			get
			{
				// The array length is declared as the image count before the assignments, e.g.
				// nine layout images give new Array(9).
				return new StringBuilder(ImageArrayScript.BEGIN)
					.AppendFormat(ARRAY_INIT, ArrayName, size.ToString())
					.Append(imageString.ToString())
					.Append(ImageArrayScript.END).ToString();
			}
		}

		/// <summary>
		/// Pages pass this straight to RegisterClientScriptBlock, so it must return the whole
		/// script element, opening and closing tags included.
		/// </summary>
		public override string ToString()
		{
			return ScriptString;
		}
	}

	/// <summary>
	/// Script names become client script block keys, and a second block registered under the same
	/// key is ignored, so each script needs its own name.
	/// </summary>
	public class ScriptFactory
	{
		private ScriptFactory()
		{}

		public static ImageArrayScript GetRollOvers()
		{
			ImageArrayScript script = new ImageArrayScript("rollovers", "rolloverList");

			// Entries alternate plain and _on images, so even indexes hold the normal state and
			// odd indexes the highlighted one.
			script.AddImage("images/layout/home.gif", 84, 28);
			script.AddImage("images/layout/home_on.gif", 84, 28);
			script.AddImage("images/layout/advert.gif", 84, 28);
			script.AddImage("images/layout/advert_on.gif", 84, 28);
			script.AddImage("images/layout/celebrity.gif", 84, 28);
			script.AddImage("images/layout/celebrity_on.gif", 84, 28);
			script.AddImage("images/layout/lifestyle.gif", 84, 28);
			script.AddImage("images/layout/lifestyle_on.gif", 84, 28);
			script.AddImage("images/layout/personal.gif", 84, 28);
			script.AddImage("images/layout/personal_on.gif", 84, 28);
			script.AddImage("images/layout/reel.gif", 84, 28);
			script.AddImage("images/layout/reel_on.gif", 84, 28);
			script.AddImage("images/layout/go.gif");
			script.AddImage("images/layout/go_on.gif");
			script.AddImage("images/layout/play.gif");
			script.AddImage("images/layout/play_on.gif");

			return script;
		}
		
		public static ImageArrayScript GetLayoutImages()
		{
			ImageArrayScript script = new ImageArrayScript("layout", "layoutList");

			script.AddImage("images/layout/top_left.gif");
			script.AddImage("images/layout/top_right.gif");
			script.AddImage("images/layout/bottom_left.gif");
			script.AddImage("images/layout/bottom_right.gif");
			script.AddImage("images/layout/slice_left.gif");
			script.AddImage("images/layout/slice_right.gif");
			script.AddImage("images/layout/slice_top.gif");
			script.AddImage("images/layout/slice_bottom.gif");
			script.AddImage("images/layout/stripes_header_cut.gif");

			return script;

		}
		
		// returns an script
		public static ImageArrayScript GetImages(ArrayList photoList, string scriptName, string arrayName, string urlPrefix)
		{
			// Every element of photoList must be a PhotoFile or the loop's cast throws; urlPrefix
			// is prepended as is, e.g. "../" and "images/a.jpg" give "../images/a.jpg".
			ImageArrayScript script = new ImageArrayScript(scriptName, arrayName);

			// build the photo info script
			foreach(PhotoFile pic in photoList)
			{
				script.AddImage(urlPrefix + pic.ImageUrl);
			}

			return script;
		}
		// basic wrapper overload
		public static ImageArrayScript GetImages(ArrayList photoList, string scriptName, string arrayName)
		{
			return GetImages(photoList, scriptName, arrayName, string.Empty);
		}
	}
}
