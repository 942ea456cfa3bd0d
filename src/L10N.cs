using I2.Loc;

/// <summary>
/// Texts of the share message in the current language.
/// </summary>
public class L10N
{
	private static L10N _instance;

	public static L10N Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new L10N();
			}
			return _instance;
		}
	}

	public string EmailSubj
	{
		get { return LocalizationManager.GetTermTranslation("Share/EmailSubj"); }
	}

	public string EmailBody
	{
		get { return LocalizationManager.GetTermTranslation("Share/EmailBody"); }
	}
}
