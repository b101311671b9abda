/*
 * Scrolls this object's material texture diagonally each frame, scrolls its "_Illum" texture the
 * opposite way, and spins the object around its vertical axis.
 */
using System;

[Serializable]
public partial class Orb : UnityEngine.MonoBehaviour
{
    public float speed;
    public float rotateSpeed;

    public Orb()
    {
        speed = 0.1f;
        rotateSpeed = 1;
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // Scaling by deltaTime keeps the drift independent of frame rate: at the default speed of
        // 0.1, both offset axes grow by 0.1 per second.
        this.renderer.material.mainTextureOffset = this.renderer.material.mainTextureOffset + new UnityEngine.Vector2(speed * UnityEngine.Time.deltaTime, speed * UnityEngine.Time.deltaTime);
        // Negates the updated main offset, so the illumination map always mirrors the base
        // texture's scroll.
        this.renderer.material.SetTextureOffset("_Illum", new UnityEngine.Vector2(-this.renderer.material.mainTextureOffset.x, -this.renderer.material.mainTextureOffset.y));
        // Rotate takes degrees, so the default rotateSpeed of 1 turns one degree per second.
        this.transform.Rotate(UnityEngine.Vector3.up * UnityEngine.Time.deltaTime * rotateSpeed);
    }

    public virtual void Main()
    {
    }
}
