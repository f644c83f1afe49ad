/*
 * Sets up the garage screen's unlock state from the player's star count. Start counts the star
 * properties over every level of type Level, both in total and as enabled, and shows the result as
 * earned/total. It then compares the earned count with fixed thresholds for each tire and spoiler
 * tier. A tier that is met has its lock object hidden and its label cleared; a tier that is not
 * met shows the stars it needs. The last spoiler tier also unlocks through a saved rating flag,
 * and holding Escape loads scene 0.
 */
using UnityEngine;

public class Garage : MonoBehaviour {

    public GameObject labelStart;
    public GameObject labelRateGift;

    public GameObject[] tiresLock;
    public GameObject[] spoilerLock;

    /// <summary>
    /// Both are assigned in Start, so they hold values only after this component has started.
    /// </summary>
    public static int stars_gained;
    public static int stars_total;

    /// <summary>
    /// Stars needed per tier. Index 0 is the default tier and is never checked. Threshold index k
    /// pairs with lock index k-1; for example, requiredTires[1] controls tiresLock[0].
    /// </summary>
    public static int[] requiredTires = {0, 30, 100};
    public static int[] requiredSpoiler = {0, 10, 20, 40, 80, 120, 140, 160};
    public static int[] requiredColors = {0, 20, 40, 60, 80, 100};

	// Use this for initialization
	void Start () {

        // Returns 0 when nothing is saved. Only the value 1 matters, and it is checked only for
        // the last spoiler tier.
        int rategift = PlayerPrefs.GetInt("rategift", 0);

        // CountProperties counts every selected star property, while CountEnabled below counts
        // only the enabled ones, which gives earned against possible.
        stars_total = new MadLevelManager.MadLevelQuery()
            .OfLevelType(MadLevelManager.MadLevel.Type.Level)
            .SelectProperty(new string[] { "star_1", "star_2", "star_3"})
            .CountProperties();
	 
	    stars_gained = new MadLevelManager.MadLevelQuery()
	        .OfLevelType(MadLevelManager.MadLevel.Type.Level)
	        .SelectProperty(new string[] { "star_1", "star_2", "star_3" })
	        .CountEnabled();

	    UILabel labelS1 = labelStart.GetComponent<UILabel>();

        // Language 1 gets the alternate text, and any other value falls back to English.
        if (Menu.selected_lang == 1)
        {
            labelS1.text = "Oyunu Baslat";
        }
        else
        {
            labelS1.text = "Start Game";
        }

        UILabel labelS2 = labelRateGift.GetComponent<UILabel>();

        if (Menu.selected_lang == 1)
        {
            labelS2.text = "Hediye icin oy ver";
        }
        else
        {
            labelS2.text = "Rate For Gift";
        }

        // GameObject.Find looks up objects by name, so the scene must contain labels with exactly
        // these names.
        UILabel labelStars = GameObject.Find("LabelStars").GetComponent<UILabel>();

        labelStars.text = stars_gained+"/"+stars_total;

        UILabel lt1 = GameObject.Find("Tire2Lbl").GetComponent<UILabel>();

        UILabel lt2 = GameObject.Find("Tire3Lbl").GetComponent<UILabel>();

        UILabel ls2 = GameObject.Find("Spoiler2Lbl").GetComponent<UILabel>();

        UILabel ls3 = GameObject.Find("Spoiler3Lbl").GetComponent<UILabel>();

        UILabel ls4 = GameObject.Find("Spoiler4Lbl").GetComponent<UILabel>();

        UILabel ls5 = GameObject.Find("Spoiler5Lbl").GetComponent<UILabel>();

        UILabel ls6 = GameObject.Find("Spoiler6Lbl").GetComponent<UILabel>();

        UILabel ls7 = GameObject.Find("Spoiler7Lbl").GetComponent<UILabel>();


        // Tires

        if (stars_gained >= requiredTires[1])
        {
            tiresLock[0].SetActive(false);
            lt1.text = string.Empty;
        }
        else {
            // Appending string.Empty turns the threshold into text. With 45 stars this tier is
            // met, but the next tire label reads "100".
            lt1.text = requiredTires[1] + string.Empty;
        }

        if (stars_gained >= requiredTires[2])
        {
            tiresLock[1].SetActive(false);
            lt2.text = string.Empty;
        }
        else
        {
            lt2.text = requiredTires[2] + string.Empty;
        }


        // Spoiler

        if (stars_gained >= requiredSpoiler[1])
        {
            spoilerLock[0].SetActive(false);
            ls2.text = string.Empty;
        }
        else
        {
            ls2.text = requiredSpoiler[1] + string.Empty;
        }

        if (stars_gained >= requiredSpoiler[2])
        {
            spoilerLock[1].SetActive(false);
            ls3.text = string.Empty;
        }
        else
        {
            ls3.text = requiredSpoiler[2] + string.Empty;
        }

        if (stars_gained >= requiredSpoiler[3])
        {
            spoilerLock[2].SetActive(false);
            ls4.text = string.Empty;
        } else {
            ls4.text = requiredSpoiler[3] + string.Empty;
        }

        if (stars_gained >= requiredSpoiler[4])
        {
            spoilerLock[3].SetActive(false);
            ls5.text = string.Empty;
        } else {
            ls5.text = requiredSpoiler[4] + string.Empty;
        }

        if (stars_gained >= requiredSpoiler[5])
        {
            spoilerLock[4].SetActive(false);
            ls6.text = string.Empty;
        } else {
            ls6.text = requiredSpoiler[5] + string.Empty;
        }
              
        // Either 140 stars or a rating flag of 1 unlocks this tier. At 139 stars with a flag of 0,
        // the label reads "140".
        if (stars_gained >= requiredSpoiler[6] || rategift == 1)
        {
            spoilerLock[5].SetActive(false);
            ls7.text = string.Empty;
        } else {
            ls7.text = requiredSpoiler[6] + string.Empty;
        }

            

	}
	
	// Update is called once per frame
	void Update () {
        // GetKey stays true on every frame the key is held, so the load may be requested more than
        // once.
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel(0);
        }
	}

}
