using UnityEngine;

/// <summary>
/// Returns to scene 0, the menu, on Escape or Android back.
/// </summary>
public class GoMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel(0);
        }
	}

}
