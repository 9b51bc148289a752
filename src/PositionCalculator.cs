using UnityEngine;

/// <summary>
/// Race position calculator; the race scripts only switch its enabled flag.
/// </summary>
public class PositionCalculator : MonoBehaviour {

}
