// Stand-in for NGUI's UISlider (the speed lever): only its value, 0 to 1, which the player or
// the host sets.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public float value;
}
