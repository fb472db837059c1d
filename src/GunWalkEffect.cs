using UnityEngine;

/// <summary>
/// Turns the gun around z against horizontal input, capped at maxamount, and eases it toward that
/// angle.
/// </summary>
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

        // def.z is a quaternion component, not an angle, yet it is added to a value used as Euler
        // degrees.
        Quaternion final = Quaternion.Euler(0, 0, def.z + factorX);
        // The lerp factor is scaled by amount, so a larger amount also makes the sway faster.
        transform.localRotation = Quaternion.Lerp(transform.localRotation, final, Time.deltaTime * amount * smooth);
    }
}
