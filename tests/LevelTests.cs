/*
 * Plays levels through Player.Start and Player.Command as the console host does, then checks the
 * built scene: panel alphas, labels, static health, the Lion's last clip, Time.timeScale,
 * PlayerPrefs and Application.openedURL. Play loads a level and runs commands, and Run asserts
 * that each command is known. Player's fields and the scripts' statics are shared by all tests, so
 * each test loads its own level and the constructor clears CaughtEnemy. Each command's frames are
 * 1/60 real second, scaled by Time.timeScale.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts keep static state (health, CaughtEnemy, Time), so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays a level as example/ does: the scene it builds, its frames and the calls its
/// commands make.
/// </summary>
public class LevelTests {

	/// <summary>
	/// xUnit builds a new instance for each test, so this runs before every test and keeps an
	/// earlier test's catch from showing.
	/// </summary>
	public LevelTests(){
		TargetScript.CaughtEnemy = false;
	}

	static void Play(int level, params string[] commands){
		Player.Start(level);
		Run(commands);
	}

	static void Run(params string[] commands){
		foreach(string command in commands){
			Assert.True(Player.Command(command), command);
		}
	}

	static float Alpha(string panel){
		return GameObject.Find(panel).GetComponent<UIPanel>().alpha;
	}

	static string[] Showing(){
		// Returns the panels at alpha exactly 1 in Player.Panels order, so the tests compare
		// ordered arrays.
		return Player.Panels.Where(p => Alpha(p) == 1f).ToArray();
	}

	static ETCJoystick Stick { get { return Player.JoyStick.GetComponent<ETCJoystick>(); } }
	static string Clip { get { return Player.Lion.GetComponent<Animation>().playing; } }
	static bool Muted { get { return GameObject.Find("NGUICamera").GetComponent<AudioSource>().mute; } }

	[Fact]
	public void LevelStartSetsTargetsHintHealthAndPanels(){
		// As a result panel leaves it.
		Time.timeScale = 0.3f;
		// One frame drains under 0.002 of the 10 health at a tenth a second, hence the range.
		// After that frame timeScale reads 1, although it was set to 0.3.
		Play(1);
		Assert.Equal("2", Player.Game.EnemyesLabel.text);
		Assert.Contains("Kill 2 ", Player.Game.HintLabel.text);
		Assert.InRange(GamePlay.palyerhealth, 9.99f, 10f);
		Assert.Equal(new[] { "GamePlayPanel", "CloudeHintPanel" }, Showing());
		Assert.Equal(1f, Time.timeScale);
		Play(12);
		Assert.Equal("13", Player.Game.EnemyesLabel.text);
		Assert.Contains("Kill 13 ", Player.Game.HintLabel.text);
	}

	[Fact]
	public void HintPanelHidesFourSecondsAfterStart(){
		Play(1, "wait 3.9");
		Assert.Equal(1f, Alpha("CloudeHintPanel"));
		Run("wait 0.2");
		Assert.Equal(0f, Alpha("CloudeHintPanel"));
	}

	[Fact]
	public void HealthDrainsATenthASecondAndTheBarShowsIt(){
		// 600 frames at a tenth a second take about 1 from 10, which leaves about 9, and the bar
		// shows 9 / 10 = 0.9 to four places.
		Play(1, "wait 10");
		Assert.InRange(GamePlay.palyerhealth, 8.98f, 9.01f);
		Assert.Equal(GamePlay.palyerhealth / 10, Player.Game.playerBloodbar.fillAmount, 4);
	}

	[Fact]
	public void CatchCountsDownBitesLocksTheStickAndFillsHealth(){
		// The 20 s wait drains health to about 8, so the later reading of 9.9 to 10.1 shows that
		// the catch refilled it.
		Play(1, "wait 20", "catch");
		Assert.Equal("1", Player.Game.EnemyesLabel.text);
		Assert.Equal("bite", Clip);
		Run("wait 1.6");
		Assert.False(Stick.axisX.enable || Stick.axisY.enable);
		Run("wait 0.15");
		Assert.True(Stick.axisX.enable && Stick.axisY.enable);
		Assert.True(TargetScript.CaughtEnemy);
		Run("wait 0.8");
		Assert.False(TargetScript.CaughtEnemy);
		Assert.Equal("idle", Clip);
		Assert.InRange(GamePlay.palyerhealth, 9.9f, 10.1f);
		Assert.Equal(1f, Player.Game.playerBloodbar.fillAmount);
	}

	[Fact]
	public void SpentHealthFailsTheLevel(){
		// Health drained at a tenth a second from 10 is spent at 100 s, and the checks below come
		// half a second later.
		Play(1, "wait 100.5");
		Assert.Equal(0.3f, Time.timeScale);
		Assert.True(Player.MainCamera.GetComponent<CAMRotateArroundLion>().enabled);
		Assert.False(Player.MainCamera.GetComponent<CamFollowLion>().enabled);
		Assert.Equal("Die", Clip);
		Assert.Empty(Showing());
		// At timeScale 0.3 these 10 real seconds are 3 scaled ones, or 90° at the orbit's 30° a
		// second. Turning the offset (0, 5, -10) 90° about up gives (-10, 5, 0).
		Run("wait 10");
		Assert.Equal(new[] { "LaveledFailed" }, Showing());
		// The camera went a quarter turn around the player in the 3 s it orbited.
		Assert.InRange(Player.MainCamera.transform.position.x - Player.Lion.transform.position.x, -10.01f, -9.9f);
		Assert.True(Muted);
		Assert.False(Player.Map.activeSelf);
	}

	[Fact]
	public void EveryTargetCaughtCompletesTheLevelAndStoresProgress(){
		Play(1, "catch", "catch", "wait 10.1");
		Assert.Equal(1f, Alpha("LaveledSuccess"));
		Assert.Equal(1, PlayerPrefs.GetInt("PPOne"));
		// 13 catches clear level 12, which shows CommingSoonPanel rather than LaveledSuccess and
		// stores 12 under its own key.
		Play(12, Enumerable.Repeat("catch", 13).ToArray());
		Run("wait 10.1");
		Assert.Equal(1f, Alpha("CommingSoonPanel"));
		Assert.Equal(0f, Alpha("LaveledSuccess"));
		Assert.Equal(12, PlayerPrefs.GetInt("PPTwelve"));
	}

	[Fact]
	public void PauseStopsHealthWaitsSoundAndStickUntilResume(){
		Play(1, "wait 1", "pause");
		float health = GamePlay.palyerhealth;
		Run("wait 5");
		Assert.Equal(health, GamePlay.palyerhealth);
		Assert.Equal(new[] { "PausedPanel", "CloudeHintPanel" }, Showing());
		Assert.True(Muted);
		Assert.False(Player.JoyStick.activeSelf);
		Run("resume");
		Assert.True(GamePlay.palyerhealth < health);
		Assert.Equal(new[] { "GamePlayPanel", "CloudeHintPanel" }, Showing());
		Assert.False(Muted);
		Assert.True(Player.JoyStick.activeSelf && Player.Map.activeSelf);
		// The hint hides only after 1 + 3.1 s of unpaused play, so its 4 s wait didn't count the 5
		// paused seconds.
		Run("wait 3.1");
		Assert.Equal(0f, Alpha("CloudeHintPanel"));
		// A catch's health gain waits out the pause too.
		Run("wait 20", "catch", "pause");
		health = GamePlay.palyerhealth;
		Run("wait 5");
		Assert.Equal(health, GamePlay.palyerhealth);
	}

	[Fact]
	public void RestartNextAndMenuLoadTheirScenes(){
		Play(3, "catch", "restart");
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal("4", Player.Game.EnemyesLabel.text);
		Run("next");
		Assert.Equal(4, Application.loadedLevel);
		Assert.Equal("5", Player.Game.EnemyesLabel.text);
		Run("menu");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void RateAndIconOpenTheirStoreAddresses(){
		Play(1, "rate");
		string rate = Application.openedURL;
		Run("icon 1");
		Assert.StartsWith("market://details?id=", rate);
		Assert.StartsWith("market://details?id=", Application.openedURL);
		Assert.NotEqual(rate, Application.openedURL);
	}

	[Fact]
	public void JoyStickSetsSpeedAndClipAndMovesOnlyWhileUnlocked(){
		Play(1);
		// Each direction follows a release and sets its own stick speed: 20, 15, 15 and 14.
		foreach(var (command, speed) in new[] { ("up", 20f), ("down", 15f), ("left", 15f), ("right", 14f) }){
			Run("release", command);
			Assert.Equal(speed, Stick.axisY.speed);
			Assert.Equal("run", Clip);
		}
		Run("release", "jump", "wait 1.9");
		Assert.Equal(0f, Stick.axisY.speed);
		Assert.Equal("JumpAttack", Clip);
		Run("wait 0.15");
		Assert.Equal("idle", Clip);
		float z = Player.Lion.transform.position.z;
		Run("up", "wait 1");
		// Speed 20 over 60 frames of 1/60 s moves the Lion about 20 along z, and the camera keeps
		// its -10 z offset.
		Assert.InRange(Player.Lion.transform.position.z - z, 19f, 21f);
		Assert.Equal(-10f, Player.MainCamera.transform.position.z - Player.Lion.transform.position.z, 3);
		Run("catch", "up", "wait 1");
		// Right after a catch, "up" and a second of frames still leave the Lion on Target1.
		Assert.Equal(Player.Targets[0].transform.position, Player.Lion.transform.position);
		// Once the bite has ended, nothing left of it stops the stick or its clip.
		Run("wait 1.6", "up", "wait 1");
		Assert.Equal(20f, Stick.axisY.speed);
		Assert.Equal("run", Clip);
	}

	[Fact]
	public void NoWinOnSpentHealthAndNoFailAfterAWin(){
		Play(1, "wait 100.5");
		// Decrements forced after the failure bring no success panel; after a win, spent health
		// leaves LevelFailed false.
		Player.Game.EnemyDeadDecrement();
		Player.Game.EnemyDeadDecrement();
		Run("wait 11");
		Assert.Equal(new[] { "LaveledFailed" }, Showing());
		Play(1, "catch", "catch");
		GamePlay.palyerhealth = -1f;
		Run("wait 0.1");
		Assert.False(Player.Game.LevelFailed);
	}

	[Fact]
	public void OnlyThePlayersColliderCatches(){
		Play(1);
		// The other target's object keeps the "Untagged" tag, so nothing is caught or counted.
		Player.Targets[0].gameObject.SendMessage("OnTriggerEnter", Player.Targets[1].gameObject.GetComponent<Collider>());
		Assert.False(TargetScript.CaughtEnemy);
		Assert.Equal(2, Player.Game.TotalEnmyes);
		Assert.True(Player.Targets[0].gameObject.activeSelf);
	}
}
