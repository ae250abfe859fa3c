using UnityEngine;

[System.Serializable]
public class localizatedLogo : MonoBehaviour
{
	public GameObject goEnglish;
	public GameObject goSpanish;
	public GameObject goFrench;
	public GameObject goGerman;
	public GameObject goItalian;
	public GameObject goDutch;
	public GameObject goPortuguese;
	public GameObject goChinese;
	public GameObject goJapanese;
	public GameObject goKorean;
	public GameObject goPolish;

	public virtual void Start()
	{
		// The SystemLanguage enum name is compared as a string, for example "Spanish".
		string text = Application.systemLanguage.ToString();
		// A saved "language" of "zh-Hans" takes priority over the device language. Any other saved
		// value is ignored.
		if (PlayerPrefs.GetString("language") == "zh-Hans")
			goChinese.SetActiveRecursively(true);
		else if (text == "English")
		{
			goEnglish.SetActiveRecursively(true);
		}
		else if (text == "Spanish")
		{
			goSpanish.SetActiveRecursively(true);
		}
		else if (text == "French")
		{
			goFrench.SetActiveRecursively(true);
		}
		else if (text == "German")
		{
			goGerman.SetActiveRecursively(true);
		}
		else if (text == "Italian")
		{
			goItalian.SetActiveRecursively(true);
		}
		else if (text == "Dutch")
		{
			goDutch.SetActiveRecursively(true);
		}
		else if (text == "Portuguese")
		{
			goPortuguese.SetActiveRecursively(true);
		}
		else if (text == "Chinese")
		{
			goChinese.SetActiveRecursively(true);
		}
		else if (text == "Japanese")
		{
			goJapanese.SetActiveRecursively(true);
		}
		else if (text == "Korean")
		{
			goKorean.SetActiveRecursively(true);
		}
		else if (text == "Polish")
		{
			goPolish.SetActiveRecursively(true);
		}
		else
			goEnglish.SetActiveRecursively(true);
	}

	public virtual void Main()
	{
	}
}
