/*
 * Sets up the main menu when the scene starts. It reads the saved language and car choice from
 * PlayerPrefs, shows a language panel when no language is stored, hides one of two flag objects,
 * and writes the localized captions into the label components. The static fields hold settings
 * that other scripts read, such as the reference screen size used for scaling. Pressing Escape
 * quits the application.
 */
using UnityEngine;

public class Menu : MonoBehaviour {

 	public	GameObject[] labels;	    
    
    /// <summary>
    /// Row 0 holds the Turkish captions and row 1 the English ones, and a caption is read as
    /// lang[selected_lang - 1, column].
    /// </summary>
    public static string[,]	lang =  
    { {"Oyunu Baslat","Oy Ver","Garaj","Tamamlanan","Ayarlar","Ses","Oyun Modlari","Kariyer (Drift)","Kariyer (Parketme)","Serbest (Drift)","Dil"},
    	{"Start Game","Rate","Garage", "Completed","Settings","Sound","Game Modes","Career (Drift)","Career (Parking)","Free (Drift)","Language"}
    };
    
    /// <summary>
    /// A value of 0 means no language has been chosen yet, while 1 and 2 each select a row of lang.
    /// </summary>
    public static int selected_lang;

	public static bool soundState = true;

	public static float scrWidth=800;
	public static float scrHeight=480;

	public static int selected_car=1;

	public GameObject lang_panel;

	// Use this for initialization
	void Start () {

		selected_lang = PlayerPrefs.GetInt("lang",0);		

		selected_car = PlayerPrefs.GetInt("selected_car", 1);

		// Without a stored language the picker panel is shown, and the captions below are left as
		// they are.
		if (selected_lang == 0) {
			lang_panel.SetActive(true);
		}

        // Any value other than 1, including 0, hides en.
        if (selected_lang == 1)
            tr.SetActive(false);
        else
            en.SetActive(false);

		if (selected_lang != 0) {

			UILabel lblLang0 = labels [0].GetComponent<UILabel> ();
			lblLang0.text = lang [selected_lang-1, 0];		

			UILabel lblLang1 = labels [1].GetComponent<UILabel> ();
			lblLang1.text = lang [selected_lang-1, 1];

			UILabel lblLang2 = labels [2].GetComponent<UILabel> ();
			lblLang2.text = lang [selected_lang-1, 2];

			UILabel lblLang3 = labels [3].GetComponent<UILabel> ();
			lblLang3.text = lang [selected_lang-1, 3];

			UILabel lblLang4 = labels [4].GetComponent<UILabel> ();
			lblLang4.text = lang [selected_lang-1, 4];

			UILabel lblLang5 = labels [5].GetComponent<UILabel> ();
			lblLang5.text = lang [selected_lang-1, 5];		

            // The seventh label takes column 10, not 6, so columns 6 to 9 are not written here.
            UILabel lblLang6 = labels[6].GetComponent<UILabel>();
            lblLang6.text = lang[selected_lang - 1, 10];
        }
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKey(KeyCode.Escape)) {           
            Application.Quit();
        }
	}
public GameObject tr;
public GameObject en;
	void OnGUI() {

		
	}
}
