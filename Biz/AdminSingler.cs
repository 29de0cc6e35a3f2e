/*
 * Checks admin logins against the admins table through one lazily created instance: an unknown
 * name gives INVALID_NAME, an exactly equal stored password OK, any other INVALID_PW.
 */
namespace Elbenor.Biz
{
	using System;
	using Elbenor.Biz.Error;

	/// <summary>
	/// This singler checks the admin accounts (table admins)
	/// </summary>
	public class AdminSingler
	{
		private static AdminSingler singleInstance;

		private AdminSingler()
		{}

		public static AdminSingler Instance
		{
			get
			{
				if(singleInstance == null)
					singleInstance = new AdminSingler();

				return singleInstance;
			}
		}

		public LoginCode Login(string name, string password)
		{
			object stored = Db.Scalar("SELECT password FROM admins WHERE name = @p0", name);

			if(stored == null)
				return LoginCode.INVALID_NAME;

			// The string comparison is ordinal and case-sensitive.
			return (string) stored == password ? LoginCode.OK : LoginCode.INVALID_PW;
		}
	}
}
