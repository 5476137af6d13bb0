using System;
using UnityEngine;

[Serializable]
public class Trailer : MonoBehaviour
{
    private Car carScript;

    public virtual void Awake() => carScript = GameObject.FindGameObjectWithTag("car").GetComponent<Car>();

    public virtual void OnCollisionEnter(Collision col)
    {
        var tmp = col.gameObject.tag;
        // These tags end the attempt for the truck as well.
        if ((tmp == "cone") || (tmp == "baricade") || (tmp == "fence") || (tmp == "pole") || (tmp == "garadge") || (tmp == "block") || (tmp == "pipe"))
        {
            carScript.Crashed();
        }
    }

    public virtual void Main()
    {

    }
}
