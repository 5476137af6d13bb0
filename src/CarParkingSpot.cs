/*
 * Decides each frame whether the car is parked in this spot and writes the answer to the game
 * component's carParked flag, which game.Update turns into a level clear.
 */
using System;
using UnityEngine;

[Serializable]
public class CarParkingSpot : MonoBehaviour
{
    private bool parked;
    private game gameScript;

    public virtual void Start() => gameScript = GameObject.FindGameObjectWithTag("game").GetComponent<game>();

    public virtual void Update()
    {
        int parkCounter = 0;
        Bounds spotBounds;
        float velocity;
        GameObject car = GameObject.FindGameObjectWithTag("car");
        GameObject[] sensors;

        // With no car-tagged object the flag keeps its last value.
        if (car)
        {
            spotBounds = gameObject.collider.bounds;
            sensors = GameObject.FindGameObjectsWithTag("carsensor");
            foreach (GameObject sensor in sensors)
            {
                if (spotBounds.Contains(sensor.transform.position))
                {
                    parkCounter += 1;
                    Debug.Log(parkCounter);
                }
            }
            // At least four car sensors must lie inside this collider's bounds.
            if (parkCounter >= 4)
            {
                // Converts m/s to km/h: 0.1 m/s gives 0.36, which counts as stopped; 0.2 m/s gives
                // 0.72, which does not.
                velocity = ((car.rigidbody.velocity.magnitude * 3.6f));
                if (!(velocity >= 0.5f))
                {
                    gameScript.carParked = true;
                }
                else
                {
                    gameScript.carParked = false;
                }
            }
            else
            {
                gameScript.carParked = false;
            }
        }
    }

    public virtual void Main()
    {

    }
}
