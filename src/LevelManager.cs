using UnityEngine;

/// <summary>
/// Holds the level: whether play has started, its shapes and the filter on its sound.
/// </summary>
public class LevelManager : MonoBehaviour {

    public static LevelManager instance;

    public bool started;
    public AudioLowPassFilter audioFilter;
    public GameObject targetShape;
    public GameObject startShape;
    public GameObject[] answerShapes;

    public void Awake() {
        instance = this;
    }

    public void StartPlaying() {
        started = true;
        startShape.SetActive(false);
        foreach (GameObject shape in answerShapes) {
            shape.SetActive(true);
        }
    }

    public void HideAnswerShapes(bool all) {
        foreach (GameObject shape in answerShapes) {
            if (all || shape.name != targetShape.name) {
                shape.SetActive(false);
            }
        }
    }

}
