/*
 * Places and spins a visual wheel mesh each frame to match its wheel collider.
 */
using System;
using UnityEngine;

[Serializable]
public class Wheel : MonoBehaviour
{
    public WheelCollider wCollider;
    private float wheelRotation;

    public virtual void Awake() => wheelRotation = 0;

    public virtual void Update()
    {
        RaycastHit hit;
        Vector3 wheelCenter;
        // Casts down as far as a fully extended suspension; on a hit the center sits one radius
        // above the contact point, otherwise the wheel hangs at full extension.
        if (Physics.Raycast(wCollider.transform.position, -wCollider.transform.up, out hit, wCollider.radius + wCollider.suspensionDistance))
        {
            wheelCenter = hit.point + wCollider.transform.up * wCollider.radius;
        }
        else
        {
            wheelCenter = wCollider.transform.position - wCollider.transform.up * wCollider.suspensionDistance;
        }
        transform.position = wheelCenter;
        transform.rotation = wCollider.transform.rotation * Quaternion.Euler(new Vector3(wheelRotation, wCollider.steerAngle, 0));
        // rpm times 6 gives degrees per second: 100 rpm adds 600 degrees per second, 10 per frame
        // at 60 fps.
        wheelRotation += wCollider.rpm * 6 * Time.deltaTime;
    }

    public virtual void Main()
    {

    }
}
