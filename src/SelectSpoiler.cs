/*
 * Handles a click on a garage spoiler button by showing only the chosen spoiler and saving its
 * index, which ModifiedSettings restores.
 */
using UnityEngine;

public class SelectSpoiler : MonoBehaviour {

	public int spoiler_id;

	public GameObject[] spoilers;

	private int rategift;

	// Use this for initialization
	void Start () {

		rategift = PlayerPrefs.GetInt ("rategift",0);
	
	}

	void OnClick () {

		// Because && binds tighter than ||, spoiler 6 also unlocks when rategift is 1, whatever
		// the star count.
		if(Garage.requiredSpoiler[spoiler_id]<=Garage.stars_gained || spoiler_id == 6 && rategift==1) {
			for(int i=0;i<spoilers.Length;i++) {
				spoilers[i].SetActive(false);
			}			

			spoilers[spoiler_id].SetActive(true);

			PlayerPrefs.SetInt("selected_spoiler",spoiler_id);
		}

	}
}
