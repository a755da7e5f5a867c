/*
 * Shows a debug message in an assigned UI text; each call replaces the previous message instead of
 * appending to it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScreenDebugger : MonoBehaviour {

    [SerializeField]
    public Text txt_MainText;

    public void DebugLog(string s_Text){
        txt_MainText.text = s_Text;
    }
}
