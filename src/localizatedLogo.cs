/*
 * Turns on one localized logo object at Start. A saved language preference of zh-Hans selects
 * Chinese; otherwise the system language picks the logo, and English is used when that language is
 * not in the list. Objects are only activated here, never deactivated.
 */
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
		// The SystemLanguage enum name is compared as a string, such as "German".
		string language = Application.systemLanguage.ToString();
		// The saved preference is checked first, so it overrides any system language.
		if (PlayerPrefs.GetString("language") == "zh-Hans")
			goChinese.SetActiveRecursively(true);
		else if (language == "English")
		{
			goEnglish.SetActiveRecursively(true);
		}
		else if (language == "Spanish")
		{
			goSpanish.SetActiveRecursively(true);
		}
		else if (language == "French")
		{
			goFrench.SetActiveRecursively(true);
		}
		else if (language == "German")
		{
			goGerman.SetActiveRecursively(true);
		}
		else if (language == "Italian")
		{
			goItalian.SetActiveRecursively(true);
		}
		else if (language == "Dutch")
		{
			goDutch.SetActiveRecursively(true);
		}
		else if (language == "Portuguese")
		{
			goPortuguese.SetActiveRecursively(true);
		}
		else if (language == "Chinese")
		{
			goChinese.SetActiveRecursively(true);
		}
		else if (language == "Japanese")
		{
			goJapanese.SetActiveRecursively(true);
		}
		else if (language == "Korean")
		{
			goKorean.SetActiveRecursively(true);
		}
		else if (language == "Polish")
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
