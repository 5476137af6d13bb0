/*
 * Decides each frame whether the trailer is parked in this spot and writes the result to the game
 * component's trailerParked flag, which trailer levels need together with carParked to clear.
 */
using System;
using UnityEngine;

[Serializable]
public class parkingspot : MonoBehaviour
{
    private bool parked;
    private game gameScript;

    public virtual void Start() => gameScript = GameObject.FindGameObjectWithTag("game").GetComponent<game>();

    public virtual void Update()
    {
        int parkCounter;
        Bounds spotBounds;
        float velocity;
        GameObject trailer = GameObject.FindGameObjectWithTag("trailer");
        GameObject[] sensors;

        // With no trailer present the flag keeps its last value.
        if (trailer)
        {
            parkCounter = 0;
            spotBounds = gameObject.collider.bounds;
            sensors = GameObject.FindGameObjectsWithTag("sensor");
            foreach (GameObject sensor in sensors)
            {
                if (spotBounds.Contains(sensor.transform.position))
                {
                    parkCounter++;
                }
            }
            // Five sensor-tagged objects must be inside this collider's bounds and the trailer
            // must be under 0.5 km/h; 0.1 m/s is 0.36 km/h and counts as stopped.
            if (parkCounter >= 5)
            {
                velocity = ((trailer.rigidbody.velocity.magnitude * 3.6f));
                if (!(velocity >= 0.5f))
                {
                    gameScript.trailerParked = true;
                }
                else
                {
                    gameScript.trailerParked = false;
                }
            }
            else
            {
                gameScript.trailerParked = false;
            }
        }
    }

    public virtual void Main()
    {

    }
}
