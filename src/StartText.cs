using UnityEngine;

/// <summary>
/// Carries how far the gaze that starts play has got, from 0 to 1.
/// </summary>
public class StartText : MonoBehaviour {

    public float time;

}
