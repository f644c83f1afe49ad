/*
 * Handles a click on a garage tire button. When Garage.requiredTires allows it for the stars
 * gained, it shows only the chosen tire set and saves tire_id, which ModifiedSettings reads at the
 * next scene start.
 */
using UnityEngine;

public class SelectTire : MonoBehaviour {

	public int tire_id;

	public GameObject[] tires1;
	public GameObject[] tires2;
	public GameObject[] tires3;

	// Use this for initialization
	void Start () {
	}

	void OnClick () {

		if(Garage.requiredTires[tire_id]<=Garage.stars_gained) {
	
			// All three sets are hidden first so that only the chosen set stays visible.
			for(int i=0;i<tires1.Length;i++) {
				tires1[i].SetActive(false);
			}

			for(int j=0;j<tires2.Length;j++) {
				tires2[j].SetActive(false);
			}

			for(int k=0;k<tires3.Length;k++) {
				tires3[k].SetActive(false);
			}

			if(tire_id==0) {
				for(int i=0;i<tires1.Length;i++) {
					tires1[i].SetActive(true);
				}
			}

			if(tire_id==1) {
				for(int i=0;i<tires2.Length;i++) {
					tires2[i].SetActive(true);
				}
			}

			if(tire_id==2) {
				for(int i=0;i<tires3.Length;i++) {
					tires3[i].SetActive(true);
				}
			}

			PlayerPrefs.SetInt("selected_tire",tire_id);

		}

	}
}
