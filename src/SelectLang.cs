using UnityEngine;

public class SelectLang : MonoBehaviour {

	// 1 is Turkish and 2 English, one more than the row of Menu.lang.
	public int lang_id;

	void OnClick () {

		PlayerPrefs.SetInt("lang",lang_id);

		// The menu reads "lang" in Start, so reloading it shows its labels in the new language.
		Application.LoadLevel(0);

	}
}
