using UnityEngine;
using System.Collections;

/// <summary>
/// The main menu scene's script. Only the choice that GamePlay reads is here; the menu itself is not
/// part of this project.
/// </summary>
public class MainMenu : MonoBehaviour {

	public static int selectLiontexture;
}
