using UnityEngine;
using System.Collections;

/// <summary>
/// Turns the camera around the player about the vertical axis, speed degrees per second. GamePlay
/// enables it at the end of a level.
/// </summary>
public class CAMRotateArroundLion : MonoBehaviour {

	public GameObject Lion;
	public float speed = 30f;

	void Update () {
		transform.RotateAround(Lion.transform.position, Vector3.up, speed * Time.deltaTime);
	}
}
