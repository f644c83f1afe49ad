using UnityEngine;

public class RateGift : MonoBehaviour {

	void OnClick () {

			string url="market://details?id=com.example.racinggame";
			
			Application.OpenURL(url);

			// Garage and SelectSpoiler free spoiler 6 once this is 1.
			PlayerPrefs.SetInt("rategift",1);

	}
}
