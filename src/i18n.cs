using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Texts from Resources/i18n.txt, one "id TAB Chinese TAB English" a line, read once.
/// </summary>
public class i18n
{
	private const string LANGUAGE = "language";
	private static Dictionary<int, string[]> texts;

	public static int CurrentLanguage {
		get {
			return PlayerPrefs.GetInt (LANGUAGE, 0);
		}
	}

	public static string GetString (int id)
	{
		if (texts == null) {
			texts = new Dictionary<int, string[]> ();
			TextAsset asset = (TextAsset)Resources.Load ("i18n");
			foreach (string line in asset.text.Split ('\n')) {
				string[] cols = line.TrimEnd ('\r').Split ('\t');
				if (cols.Length == 3) {
					texts [int.Parse (cols [0])] = new string[] { cols [1], cols [2] };
				}
			}
		}
		return texts [id] [CurrentLanguage == 0 ? 0 : 1];
	}
}
