using UnityEngine;
using System.Collections;

/// <summary>
/// Plays the player animations from joystick events and locks movement while a bite plays after a
/// catch.
/// </summary>
public class LionControl : MonoBehaviour {
	
	public AnimationClip idle;
	public AnimationClip run;
	
	public AnimationClip jump;
	public AnimationClip JumpAttack;
	
	public AnimationClip bite;

	public GameObject JoyStick;

	public Animation Gorilla;

	bool BitePlaying;
	// Use this for initialization
	void Start () {


	}
	
	// Update is called once per frame
	void Update () {

		// While CaughtEnemy is true, the bite clip plays every frame. The stick's lock and the two
		// coroutines that end it start on the first frame only: BitePlaying stays true until
		// waitforAttackAnimationPlay clears it along with CaughtEnemy.
		if(TargetScript.CaughtEnemy){
			gameObject.GetComponent<Animation>().Play(bite.name);	
			if(!BitePlaying){
				BitePlaying = true;
				JoyStick.GetComponent<ETCJoystick>().axisY.enable = false;
				JoyStick.GetComponent<ETCJoystick>().axisX.enable = false;
				StartCoroutine(waitforAttackAnimationPlay());
				StartCoroutine(waitforJoyStickenable());
			}
		}
		
	}
	/// <summary>
	/// Each direction sets a different axisY speed, and releasing the stick sets the speed to 0.
	/// </summary>
	public void JoyStickMoveUP(){
		JoyStick.GetComponent<ETCJoystick>().axisY.speed = 20f;
		gameObject.GetComponent<Animation>().Play(run.name);
	}
	public void JoyStickMoveDown(){
		JoyStick.GetComponent<ETCJoystick>().axisY.speed = 15f;
		gameObject.GetComponent<Animation>().Play(run.name);
	}

	public void JoyStickMoveLeft(){
		JoyStick.GetComponent<ETCJoystick>().axisY.speed = 15f;
		gameObject.GetComponent<Animation>().Play(run.name);
	}
	public void JoyStickMoveRight(){
		JoyStick.GetComponent<ETCJoystick>().axisY.speed = 14f;
		gameObject.GetComponent<Animation>().Play(run.name);
	}
	public void JoyStickPressedEnd(){
		JoyStick.GetComponent<ETCJoystick>().axisY.speed = 0f;

		gameObject.GetComponent<Animation>().Play(idle.name);
	}




	public void LionJumpButton(){
		gameObject.GetComponent<Animation>().Play(JumpAttack.name);
		StartCoroutine(waitforIdleAnimationPlayAfterjump());

	}

	
	IEnumerator waitforIdleAnimationPlayAfterjump(){
		yield return new WaitForSeconds(2f);
		gameObject.GetComponent<Animation>().Play(idle.name);


	}


	/// <summary>
	/// This runs after the 1.7 s joystick re-enable, so from 1.7 s to 2.5 s the stick works but the
	/// bite state is still active. Clearing CaughtEnemy here also ends the health gain in GamePlay.
	/// </summary>
	IEnumerator waitforAttackAnimationPlay(){
		yield return new WaitForSeconds(2.5f);
		JoyStickPressedEnd();
		TargetScript.CaughtEnemy = false;
		BitePlaying = false;

	}

	IEnumerator waitforJoyStickenable(){
		yield return new WaitForSeconds(1.7f);
		JoyStick.GetComponent<ETCJoystick>().axisY.enable = true;
		JoyStick.GetComponent<ETCJoystick>().axisX.enable = true;
	}
}
