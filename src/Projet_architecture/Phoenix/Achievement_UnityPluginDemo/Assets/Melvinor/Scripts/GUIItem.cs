using UnityEngine;

// A button of a screen: its screen's OnSelectedEvent gets it when it is tapped. A tab button can be
// marked pressed.
public class GUIItem : MonoBehaviour
{
	public bool mbPressed;
}
