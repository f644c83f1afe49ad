/*
 * Restores the saved car customization when the scene starts. It activates the tire set and the
 * spoiler stored by the garage selection scripts and paints the body material with the saved
 * color. Tire index 0, 1 or 2 maps to tires1, tires2 or tires3, and any other value activates no
 * tires.
 */
using UnityEngine;

public class ModifiedSettings : MonoBehaviour {

	public GameObject[] tires1;
	public GameObject[] tires2;
	public GameObject[] tires3;

	public GameObject[] spoilers;

	// Use this for initialization
	void Start () {

		int selectedTire = PlayerPrefs.GetInt("selected_tire",0);
		int selectedSpoiler = PlayerPrefs.GetInt("selected_spoiler",0);

		if (selectedTire == 0) {
			for(int i=0;i<tires1.Length;i++) {
				tires1[i].SetActive(true);
			}
		}

		if (selectedTire == 1) {
			for(int i=0;i<tires2.Length;i++) {
				tires2[i].SetActive(true);
			}
		}

		if (selectedTire == 2) {
			for(int i=0;i<tires3.Length;i++) {
				tires3[i].SetActive(true);
			}
		}

		spoilers [selectedSpoiler].SetActive (true);

		Color cc = new Color ();
		cc.r = PlayerPrefs.GetFloat ("cr");	
		cc.g = PlayerPrefs.GetFloat ("cg");	
		cc.b = PlayerPrefs.GetFloat ("cb");	
		cc.a = PlayerPrefs.GetFloat ("ca");	

		// All four components read as zero when no color was saved, so grey is used in that case.
		if (cc.r == 0f && cc.b == 0f && cc.a == 0f && cc.g == 0f)
			cc = Color.grey;

		GameObject.Find ("BBody").renderer.materials[0].SetColor ("_Color", cc);
		
	}
	
	// Update is called once per frame
	void Update () {
	}
}
