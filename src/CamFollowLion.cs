using UnityEngine;
using System.Collections;

/// <summary>
/// Keeps the camera at its starting offset from the player.
/// </summary>
public class CamFollowLion : MonoBehaviour {

	public GameObject Lion;
	Vector3 offset;

	void Start () {
		offset = transform.position - Lion.transform.position;
	}

	void LateUpdate () {
		transform.position = Lion.transform.position + offset;
	}
}
