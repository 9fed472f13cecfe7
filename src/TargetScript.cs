using UnityEngine;
using System.Collections;

/// <summary>
/// A target the player catches. When the player's collider enters its trigger, CaughtEnemy starts
/// the bite in LionControl and the health gain in GamePlay, the level counts one target less and
/// the target leaves play.
/// </summary>
public class TargetScript : MonoBehaviour {

	public static bool CaughtEnemy;

	public GamePlay gamePlay;

	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Player"){
			CaughtEnemy = true;
			gamePlay.EnemyDeadDecrement();
			gameObject.SetActive(false);
		}
	}
}
