/*
 * Moves a trailer guide onto the hook. MakeConnection makes the body kinematic and starts a move,
 * then FixedUpdate slides it toward the hook and parents it there, while Update mirrors the
 * kinematic state into game.connected for the HUD.
 */
using System;
using UnityEngine;

[Serializable]
public class Guide : MonoBehaviour
{
	public float connectSpeed;
	private Vector3 cPos;
	private Vector3 hookPos;
	private float timer;
	private bool connect;
	private GameObject hookObj;
	private game gameScript;

	public virtual void Start() => gameScript = GameObject.FindGameObjectWithTag("game").GetComponent<game>();

	public virtual void Update()
	{
		if (gameObject.rigidbody.isKinematic)
		{
			gameScript.connected = true;
		}
		else
		{
			gameScript.connected = false;
		}
	}

	public virtual void FixedUpdate() => ConnectTrailer();

	public virtual void MakeConnection()
	{
		rigidbody.isKinematic = true;
		cPos = transform.position;
		// An object tagged hook must exist here, since ConnectTrailer reads its position every
		// step.
		hookObj = GameObject.FindGameObjectWithTag("hook");
		hookPos = hookObj.transform.position;
		connect = true;
	}

	public virtual void DisconnectTrailer()
	{
		// Unparenting and turning off kinematic makes Update report disconnected on the next
		// frame.
		gameObject.transform.parent = null;
		rigidbody.isKinematic = false;
	}

	public virtual void ConnectTrailer()
	{
		if (connect)
        {
			if (!(timer >= 1f))
			{
				// With connectSpeed 2 and a 0.02 s step the timer gains 0.04, so the move takes 25
				// steps; the hook position is re-read each step to follow it.
				timer += (connectSpeed * Time.deltaTime);
				hookPos = hookObj.transform.position;
				transform.position = Vector3.Lerp(cPos, hookPos, timer);
			}
			else
			{
				transform.position = hookPos;
				connect = false;
				timer = 0;
				gameObject.transform.parent = hookObj.transform;
			}
		}
	}

	public virtual void Main()
	{

	}
}
