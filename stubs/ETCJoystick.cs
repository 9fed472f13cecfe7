// Stand-in for Easy Touch Controls' joystick: its two axes, and the one work of its that the game
// relies on, moving the object it controls forward while it is active and its Y axis is enabled.
// There are no touches here: the host calls the game's handlers of the joystick's events.
using UnityEngine;

public class ETCAxis {
	public bool enable = true;
	public float speed;
}

public class ETCJoystick : MonoBehaviour {
	public ETCAxis axisX = new ETCAxis();
	public ETCAxis axisY = new ETCAxis();
	public GameObject controlledObject;

	void Update () {
		if(axisY.enable){
			controlledObject.transform.position += Vector3.forward * (axisY.speed * Time.deltaTime);
		}
	}
}
