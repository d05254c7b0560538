// Stand-in for the NGUI UI package: only the label and the localization lookup that the project calls.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public class UILabel {
	public string text;
	public Color color;
}

public static class Localization {
	static Dictionary<string, string> texts;

	// Reads key,text lines from Resources/Localization.txt; a key it has no text for is its own text.
	public static string Get(string key){
		texts ??= File.ReadLines(Path.Combine(Resources.folder, "Localization.txt")).Select(l => l.Split(',', 2)).ToDictionary(p => p[0], p => p[1]);
		return texts.GetValueOrDefault(key, key);
	}
}
