using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the query parameters of the address the game was started from (Application.absoluteURL),
/// e.g. "lvl" in "...?lvl=CODE". The address is empty unless the start passes one.
/// </summary>
public class RequestParameters : MonoBehaviour {

	static Dictionary<string, string> parameters = new Dictionary<string, string> ();

	/// <summary>
	/// Reads the parameters again; a key given twice keeps its last value.
	/// </summary>
	public void setIt(){
		parameters.Clear ();
		string url = Application.absoluteURL;
		if (string.IsNullOrEmpty (url)) {
			return;
		}
		int start = url.IndexOf ('?');
		if (start < 0) {
			return;
		}
		string query = url.Substring (start + 1);
		int hash = query.IndexOf ('#');
		if (hash >= 0) {
			query = query.Substring (0, hash);
		}
		string[] pairs = query.Split ('&');
		for (int i = 0; i < pairs.Length; i++) {
			if (pairs [i].Length == 0) {
				continue;
			}
			int eq = pairs [i].IndexOf ('=');
			string key = eq < 0 ? pairs [i] : pairs [i].Substring (0, eq);
			string val = eq < 0 ? "" : pairs [i].Substring (eq + 1);
			parameters [System.Uri.UnescapeDataString (key)] = System.Uri.UnescapeDataString (val);
		}
	}

	/// <summary>
	/// Empty string when the key was not in the address.
	/// </summary>
	public static string GetValue(string key){
		string val;
		if (key != null && parameters.TryGetValue (key, out val)) {
			return val;
		}
		return "";
	}
}
