/*
 * Links a gaze collider to its particle system and shape object.
 */
using UnityEngine;

public class CrosshairTarget : MonoBehaviour {

    public ParticleSystem particles;
    public GameObject shape;

}
