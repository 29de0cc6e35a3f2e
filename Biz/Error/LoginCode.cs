namespace Elbenor.Biz.Error
{
	/// <summary>
	/// What AdminSingler.Login makes of a user name and password
	/// </summary>
	public enum LoginCode
	{
		OK,
		INVALID_PW,
		INVALID_NAME
	}
}
