/*
 * A plain progress record for an upload: how it ended, a value against a maximum, and title and
 * message text.
 */
namespace Satolist
{
	/// <summary>
	/// アップロードの進み具合
	/// </summary>
	public class UploadProgressItem
	{
		public enum ENDINFOMATION
		{
			STAY,
			ERROR,
			COMPLETED,
			CANCELED,
			HTTP_RESULT,
		}

		public ENDINFOMATION end;
		public int max;
		public int value;
		public string title;
		public string message;
	}
}
