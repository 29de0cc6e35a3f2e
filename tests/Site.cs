namespace Elbenor.Tests
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Drawing;
	using System.IO;
	using System.Net;
	using System.Net.Http;
	using System.Text.RegularExpressions;
	using Mono.Data.Sqlite;
	using Xunit;

	/// <summary>
	/// The site served by the start script on its own port, from a throwaway copy of src/
	/// with a new database and no photo files
	/// </summary>
	public class Site : IDisposable
	{
		public const int PORT = 18080;
		public static readonly string Repo = FindRepo();
		public readonly string Dir = Path.Combine(Path.GetTempPath(), "elbenor-site-" + Guid.NewGuid().ToString("N"));
		private readonly Process server;

		public Site()
		{
			Run("cp", "-r", Path.Combine(Repo, "src") + "/.", Dir);
			Run("rm", "-rf", Dir + "/images", Dir + "/obj", Dir + "/App_Data/photos.db");

			ProcessStartInfo info = new ProcessStartInfo("setsid", "bash start") { WorkingDirectory = Repo, UseShellExecute = false };
			info.EnvironmentVariables["SITE"] = Dir;
			info.EnvironmentVariables["PORT"] = PORT.ToString();
			server = Process.Start(info);

			for(DateTime end = DateTime.Now.AddMinutes(3); ; System.Threading.Thread.Sleep(500))
			{
				try { if(new Browser().Get("Default.aspx").Contains("imgMain")) break; }
				catch(Exception) {}
				if(DateTime.Now > end || server.HasExited)
					throw new Exception("the site did not start");
			}
		}

		public void Dispose()
		{
			Run("kill", "-TERM", "--", "-" + server.Id);
			server.WaitForExit(10000);
			Directory.Delete(Dir, true);
		}

		/// <summary>
		/// runs SQL on the site's database and returns the first value
		/// </summary>
		public object Sql(string sql, params object[] values)
		{
			return Sql(Path.Combine(Dir, "App_Data", "photos.db"), sql, values);
		}

		public static object Sql(string db, string sql, params object[] values)
		{
			using(SqliteConnection conn = new SqliteConnection("Data Source=" + db))
			using(SqliteCommand cmd = new SqliteCommand(sql, conn))
			{
				conn.Open();
				for(int i = 0; i < values.Length; i++)
					cmd.Parameters.AddWithValue("@p" + i, values[i]);
				return cmd.ExecuteScalar();
			}
		}

		/// <summary>
		/// a catalogued photo of category 1..5 (type 0 thumb, 1 full size); its file is made too
		/// </summary>
		public int AddPhoto(int cat, string file, string name, int type, int parent = 0, int order = 0, int home = 0, object windowWidth = null)
		{
			MakeImage(Path.Combine(Dir, "images", (string) Sql("SELECT name FROM categories WHERE id = @p0", cat), file), 40, 30);
			return Convert.ToInt32(Sql("INSERT INTO photos (category_id, file_name, name, description, type, parent_id, sort_order, show_home, window_width, window_height, width, height) " +
				"VALUES (@p0, @p1, @p2, @p2, @p3, @p4, @p5, @p6, @p7, @p7, 40, 30); SELECT last_insert_rowid()", cat, file, name, type, parent, order, home, windowWidth ?? DBNull.Value));
		}

		public static void MakeImage(string path, int width, int height)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			using(Bitmap image = new Bitmap(width, height))
				image.Save(path, System.Drawing.Imaging.ImageFormat.Png);
		}

		public static void Run(string file, params string[] args)
		{
			Process process = Process.Start(new ProcessStartInfo(file, string.Join(" ", args)) { UseShellExecute = false });
			process.WaitForExit();
		}

		private static string FindRepo()
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			while(!File.Exists(Path.Combine(dir, "start")))
				dir = Path.GetDirectoryName(dir.TrimEnd('/'));
			return dir;
		}
	}

	[CollectionDefinition("site")]
	public class SiteCollection : ICollectionFixture<Site>
	{}

	/// <summary>
	/// One visitor: keeps the session cookie, and posts a page's form back with its hidden fields
	/// </summary>
	public class Browser
	{
		private readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false })
			{ BaseAddress = new Uri("http://127.0.0.1:" + Site.PORT + "/") };

		public HttpResponseMessage Last;
		public string Page;

		public string Get(string url)
		{
			return Read(client.GetAsync(url).Result);
		}

		/// <summary>
		/// posts the last page back to url with its hidden fields and these fields
		/// </summary>
		public string Post(string url, params string[] fields)
		{
			return Send(url, new FormUrlEncodedContent(Form(fields)));
		}

		public string Send(string url, HttpContent content)
		{
			return Read(client.PostAsync(url, content).Result);
		}

		/// <summary>
		/// the last page's hidden fields and these fields
		/// </summary>
		public Dictionary<string, string> Form(params string[] fields)
		{
			Dictionary<string, string> form = new Dictionary<string, string>();
			foreach(Match m in Regex.Matches(Page, "<input type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
				form[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
			for(int i = 0; i < fields.Length; i += 2)
				form[fields[i]] = fields[i + 1];
			return form;
		}

		private string Read(HttpResponseMessage response)
		{
			Last = response;
			return Page = response.Content.ReadAsStringAsync().Result;
		}
	}
}
