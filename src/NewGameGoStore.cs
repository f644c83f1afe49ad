/*
 * Opens a store page through Application.OpenURL when the attached object receives a click.
 */
using UnityEngine;

public class NewGameGoStore : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	void OnClick () {

			string url="market://details?id=com.nordanor.carovertaking";
			
			Application.OpenURL(url);

	}
}
