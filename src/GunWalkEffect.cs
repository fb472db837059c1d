/*
 * Tilts the gun around z against horizontal input and eases it back toward its rest rotation.
 */
using UnityEngine;

public class GunWalkEffect : MonoBehaviour
{
    Quaternion def;
    public float amount = .02f;
    public float maxamount = .03f;
    public float smooth = 3f;

    void Start()
    {
        def = transform.localRotation;
    }
    void Update()
    {
        float factorX = -Input.GetAxis("Horizontal") * amount;

        if (factorX > maxamount)
        {
            factorX = maxamount;
        }

        if (factorX < -maxamount)
        {
            factorX = -maxamount;
        }

        // Input 1 gives -0.02, which lies within the ±0.03 clamp and is added to the rest z
        // component.
        Quaternion final = new Quaternion(def.x, def.y, def.z + factorX, def.w);
        transform.localRotation = Quaternion.Lerp(transform.localRotation, final, Time.deltaTime * smooth);
    }
}
