/*
 * Acts as a parking target for the car, the trailer or both, chosen by two inspector flags. Each
 * frame it counts tagged sensor objects inside its own collider bounds. When enough are inside and
 * the vehicle is nearly still, it sets the matching parked flag on the game component. game.Update
 * reads those flags to finish the level.
 */
using System;
using UnityEngine;

[Serializable]
public class Garage : MonoBehaviour
{
    public bool parkCar;
    public bool parkTrailer;
    private game gameScript;

    public virtual void Start()
    {
        gameScript = GameObject.FindGameObjectWithTag("game").GetComponent<game>();
        // parkCar takes priority: a garage marked for the car never also checks the trailer.
        if (parkCar == true)
        {
            parkTrailer = false;
        }
    }

    public virtual void Update()
    {
        int parkCounter;
        Bounds spotBounds;
        float velocity;
        GameObject vehicle;
        GameObject[] sensors;
        if (parkCar == true)
        {
            parkCounter = 0;
            spotBounds = gameObject.collider.bounds;
            vehicle = GameObject.FindGameObjectWithTag("car");
            // Without a car the flag keeps its previous value.
            if (vehicle)
            {
                sensors = GameObject.FindGameObjectsWithTag("carsensor");
                foreach (GameObject sensor in sensors)
                {
                    if (spotBounds.Contains(sensor.transform.position))
                    {
                        parkCounter++;
                    }
                }
                // The car needs four carsensor objects inside; the trailer check below needs five
                // sensor objects.
                if (parkCounter >= 4)
                {
                    // Speed in km/h; below 0.5, about 0.14 m/s, counts as parked.
                    velocity = ((vehicle.rigidbody.velocity.magnitude * 3.6f));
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
        // This check uses the trailer's own body speed, not the car's.
        if (parkTrailer == true)
        {
            parkCounter = 0;
            spotBounds = gameObject.collider.bounds;
            vehicle = GameObject.FindGameObjectWithTag("trailer");
            if (vehicle)
            {
                sensors = GameObject.FindGameObjectsWithTag("sensor");
                foreach (GameObject sensor in sensors)
                {
                    if (spotBounds.Contains(sensor.transform.position))
                    {
                        parkCounter++;
                    }
                }
                if (parkCounter >= 5)
                {
                    velocity = ((vehicle.rigidbody.velocity.magnitude * 3.6f));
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
    }

    public virtual void Main()
    {

    }
}
