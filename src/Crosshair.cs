using UnityEngine;
using Holoville.HOTween;

public class Crosshair : MonoBehaviour {

    /// <summary>
    /// Seconds of steady gaze needed to choose a shape once the level has started.
    /// </summary>
    private const float TIME_TO_SELECT = 1.5f;
    /// <summary>
    /// Seconds of steady gaze needed to start the level.
    /// </summary>
    private const float TIME_TO_SELECT_START = 3f;

    public Color selectionColor;
    public Camera cam;

    private Vector3 startPos, endPos;
    private RaycastHit hit;

    private Collider currentSelectionCollider;
    private CrosshairTarget currentSelectionTarget;
    private float selectionTimer;

    /// <summary>
    /// Static, so it is shared by every Crosshair; Crosshair never sets it back to false.
    /// </summary>
    public static bool selected = false;

    public void Awake() {
        // HOTween is initialised here, before SelectShape can start a tween.
        HOTween.Init();
    }

    public void Update() {
        // Once a shape is selected during play, the selection is kept, so it is not redone every frame
        if (selected && LevelManager.instance.started) {
            return;
        }

        startPos = cam.transform.position;
        endPos = startPos + cam.transform.forward * 1000f;
        if (Physics.Linecast(startPos, endPos, out hit)) {
            // This is the same thing as before
            if (hit.collider == currentSelectionCollider) {
                // At 60 fps each frame adds about 0.0167 s, so a 1.5 s selection takes about 90
                // frames.
                selectionTimer += Time.deltaTime; // Frame rate compliant instead of hitting by frame

                // Has it been selected long enough?
                if (LevelManager.instance.started && selectionTimer >= TIME_TO_SELECT) {
                    SelectShape();
                    currentSelectionTarget.particles.startColor = Color.white;
                    LevelManager.instance.audioFilter.cutoffFrequency = 22000f;
                    selected = true;
                }                
                else if (!LevelManager.instance.started && selectionTimer >= TIME_TO_SELECT_START) {
                    LevelManager.instance.audioFilter.cutoffFrequency = 22000f;
                    // The timer is not reset here, so if started becomes true, the timer is
                    // already above 1.5 and the next frame selects the shape under the crosshair.
                    LevelManager.instance.StartPlaying();
                }
                else {
                    SelectionUpdate();
                }
            }
            else {
                // Restart timing for the newly hit collider and undo the previous target's shrink
                // and highlight before highlighting this one.
                selectionTimer = 0f;
                currentSelectionCollider = hit.collider;

                if (currentSelectionTarget != null) {
                    currentSelectionTarget.particles.transform.localScale = Vector3.one;
                    currentSelectionTarget.particles.startColor = Color.white; // Reset back
                    LevelManager.instance.audioFilter.cutoffFrequency = 22000f;

                    if (!LevelManager.instance.started) {
                        currentSelectionTarget.shape.GetComponent<StartText>().time = 0f;
                    }
                }

                currentSelectionTarget = currentSelectionCollider.GetComponent<CrosshairTarget>();
                currentSelectionTarget.particles.startColor = selectionColor;
            }
        }
        else {
            if (currentSelectionTarget != null) {
                currentSelectionTarget.particles.transform.localScale = Vector3.one;
                currentSelectionTarget.particles.startColor = Color.white; // Reset back
                LevelManager.instance.audioFilter.cutoffFrequency = 22000f;

                if (!LevelManager.instance.started) {
                    currentSelectionTarget.shape.GetComponent<StartText>().time = 0f;
                }
            }

            selectionTimer = 0f;
            // Clearing both fields makes the next hit count as a new collider.
            currentSelectionCollider = null;
            currentSelectionTarget = null;
        }
    }

    public void SelectionUpdate() {
        // Progress runs from 1 down to 0. During play, a timer of 0.75 gives size 0.5, a particle
        // scale of 0.5 and a cutoff of 5000; before the start, StartText time climbs from 0 to 1
        // over 3 s.
        float particlesSize = 0f;
        if (LevelManager.instance.started) {
            particlesSize = 1f - selectionTimer / TIME_TO_SELECT;
            currentSelectionTarget.particles.transform.localScale = Vector3.one * particlesSize;
            LevelManager.instance.audioFilter.cutoffFrequency = 10000f * particlesSize; 
        }
        else {
            particlesSize = 1f - selectionTimer / TIME_TO_SELECT_START;
            currentSelectionTarget.particles.transform.localScale = Vector3.one * particlesSize;
            currentSelectionTarget.shape.GetComponent<StartText>().time = selectionTimer / TIME_TO_SELECT_START;
            LevelManager.instance.audioFilter.cutoffFrequency = 10000f * particlesSize;
        }
    }

    public void SelectShape() {
        // The match uses the GameObject name, not the object reference.
        if (currentSelectionCollider.name == LevelManager.instance.targetShape.name) {
            GameObject selectedShape = currentSelectionCollider.GetComponent<CrosshairTarget>().shape;
            // The shape starts at zero scale and bounces back to full size over 0.75 s.
            selectedShape.transform.localScale = Vector3.zero;
            selectedShape.layer = LayerMask.NameToLayer("IgnoredByTopCam");
            HOTween.To(selectedShape.transform, 0.75f, new TweenParms().Prop("localScale", Vector3.one).Ease(EaseType.EaseOutBounce));

            // The particles are cleared and restarted at one tenth scale with start speed 5.
            currentSelectionTarget.particles.Clear();
            currentSelectionTarget.particles.transform.localScale = Vector3.one * 0.1f;
            currentSelectionTarget.particles.startSpeed = 5f;

            // The argument is false for a correct choice and true for a wrong one.
            LevelManager.instance.HideAnswerShapes(false);
        }
        else {
            LevelManager.instance.HideAnswerShapes(true);
        }
    }

}
