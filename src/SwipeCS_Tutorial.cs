using UnityEngine;

/// <summary>
/// Swipe reader of the tutorial; PlayerCarAI_CS only holds a reference to it.
/// </summary>
public class SwipeCS_Tutorial : MonoBehaviour {

}
