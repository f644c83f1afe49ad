// Stand-in for NGUI's UILabel: a label's text, nothing drawn.
using UnityEngine;

public class UILabel : MonoBehaviour {
    public string text = "";
}
