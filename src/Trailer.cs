/*
 * Crashes the car through Car.Crashed when the trailer hits an obstacle tag; unlike the car's
 * list, crate and wall are absent and garadge is included.
 */
using System;
using UnityEngine;

[Serializable]
public class Trailer : MonoBehaviour
{
    private Car carScript;

    public virtual void Awake() => carScript = GameObject.FindGameObjectWithTag("car").GetComponent<Car>();

    public virtual void OnCollisionEnter(Collision col)
    {
        var otherTag = col.gameObject.tag;
        if ((otherTag == "cone") || (otherTag == "baricade") || (otherTag == "fence") || (otherTag == "pole") || (otherTag == "garadge") || (otherTag == "block") || (otherTag == "pipe"))
        {
            carScript.Crashed();
        }
    }

    public virtual void Main()
    {

    }
}
