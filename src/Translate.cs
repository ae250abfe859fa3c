using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// On the object tagged GameGlobal. Gives the game's texts in the device language; a language or
/// a text with no entry comes back as given.
/// </summary>
[System.Serializable]
public class Translate : MonoBehaviour
{
	private static readonly Dictionary<string, string> spanish = new Dictionary<string, string>
	{
		{ "60000 COINS", "60000 MONEDAS" },
		{ "100000 COINS", "100000 MONEDAS" },
		{ "STARTER PACK\nThe perfect pack for\nbeginners! Gives you 2,000\ncoins, Alec, Louise,\nthe Wooden Bike, 2\nRockets, 2 Mega Rockets,\n2 Extra Lives and the\nIndian Suit",
		  "PACK DE INICIO\nEl pack perfecto para\nprincipiantes. Te da 2.000\nmonedas, Alec, Louise,\nla Bici de Madera, 2\nCohetes, 2 Mega Cohetes,\n2 Vidas Extra y el\nTraje de Indio" },
	};

	public virtual string traducir(string text)
	{
		string translated;
		if (Application.systemLanguage == SystemLanguage.Spanish && spanish.TryGetValue(text, out translated))
			return translated;
		return text;
	}
}
