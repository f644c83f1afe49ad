/*
 * For any language other than index 0, replaces the four labels' text with row selected_lang-1,
 * columns 6 to 9, of Menu.lang; the labels array needs four UILabel objects.
 */
using UnityEngine;

public class GameModes : MonoBehaviour {

public GameObject[] labels;

void Start () {
	
if(Menu.selected_lang!=0){
		var label1 = labels[0].GetComponent("UILabel") as UILabel;
	    label1.text=Menu.lang[Menu.selected_lang-1,6];
				
				var label2 = labels[1].GetComponent("UILabel") as UILabel;
	    label2.text=Menu.lang[Menu.selected_lang-1,7];
				
				var label3 = labels[2].GetComponent("UILabel") as UILabel;
	    label3.text=Menu.lang[Menu.selected_lang-1,8];
				
				var label4 = labels[3].GetComponent("UILabel") as UILabel;
	    label4.text=Menu.lang[Menu.selected_lang-1,9];	
}

}

void Update () {
	
}
}
