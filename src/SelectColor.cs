using UnityEngine;

public class SelectColor : MonoBehaviour {

	public int color_id;

	public Color color;

	void OnClick () {

		// A locked colour does nothing; ModifiedSettings paints the saved colour in the levels.
		if(Garage.requiredColors[color_id]<=Garage.stars_gained) {

			GameObject.Find ("BBody").renderer.materials[0].SetColor ("_Color", color);

			PlayerPrefs.SetFloat("cr",color.r);
			PlayerPrefs.SetFloat("cg",color.g);
			PlayerPrefs.SetFloat("cb",color.b);
			PlayerPrefs.SetFloat("ca",color.a);

		}

	}
}
