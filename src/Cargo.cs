/*
 * Lowers the cargo body's center of mass and reports the cargo as lost through Car.LostObject when
 * it touches anything not tagged trailer or crate.
 */
using System;
using UnityEngine;

[Serializable]
public class Cargo : MonoBehaviour
{
    private Car carScript;

    public virtual void Awake()
    {
        gameObject.rigidbody.centerOfMass = new Vector3(0, -0.35f, 0);
        // Needs a car-tagged object with a Car component when the cargo wakes.
        carScript = GameObject.FindGameObjectWithTag("car").GetComponent<Car>();
    }

    public virtual void OnCollisionEnter(Collision col)
    {
        var otherTag = col.gameObject.tag;
        if ((otherTag != "trailer") && (otherTag != "crate"))
        {
            carScript.LostObject();
        }
    }

    public virtual void Main()
    {

    }
}
