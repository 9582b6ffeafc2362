/*
 * Drives level objects in the "ingame" scene through the Play helper. Each test starts a fresh
 * game, finds objects by name and sends them trigger, collision, key or click messages. It then
 * advances simulated time with Play.Wait and asserts on positions, speeds, animator states,
 * materials or saved values. Car and Trigger both read the user car from CarParkGameRule.single,
 * so they only work once a scene that sets it has loaded. Order inside each test matters, because
 * each step sees the state the earlier waits left behind. The level-data tests compare
 * GDELevelDataData against the raw game-data dictionary and PlayerPrefs keys of the form
 * LevelN_field.
 */
using System;
using System.Collections.Generic;
using FluffyUnderware.Curvy;
using GameDataEditor;
using UnityEngine;
using Xunit;

public class LevelTests
{
	/// <summary>
	/// Observer for NotificationCenter in Ride. The test relies on the center calling RideCar and
	/// UnRideCar by name, so each method appends the notification name and notes keeps the arrival
	/// order.
	/// </summary>
	class Rider : MonoBehaviour
	{
		public List<string> notes = new List<string> ();

		void RideCar (NotificationCenter.Notification n) { notes.Add (n.name); }

		void UnRideCar (NotificationCenter.Notification n) { notes.Add (n.name); }
	}

	/// <summary>
	/// Read on every use rather than cached, so after Play.Start loads a new scene it returns that
	/// scene's car.
	/// </summary>
	static RCCCarControllerV2 Car { get { return CarParkGameRule.single.userCar; } }

	// The player's car (or another collider) enters or leaves a level object's trigger.
	static void Trigger (string name, string verb, Component c = null)
	{
		// The message name is "OnTrigger" plus verb, and the argument is the collider of c, or of
		// the user car when c is null. For example, Trigger("AutoArea", "Exit", wheel) sends
		// OnTriggerExit with the wheel's BoxCollider.
		Play.Find (name).SendMessage ("OnTrigger" + verb, (c ?? Car).GetComponent<Collider> ());
	}

	static void Near (Color want, Color got)
	{
		// Sums the absolute red, green and blue differences and ignores alpha. Red 0.5 against
		// 0.45 with equal green and blue gives 0.05, which passes the 0.1 limit.
		Assert.True (Math.Abs (want.r - got.r) + Math.Abs (want.g - got.g) + Math.Abs (want.b - got.b) < 0.1f, want + " != " + got);
	}

	[Fact]
	public void NpcCar ()
	{
		Play.Start ("ingame");
		CarAutoMove npc = Play.Find<CarAutoMove> ("NpcCar");
		// Raising the ground by 2 checks that the NPC follows the surface: after one second its y
		// must be 2 to two decimal places.
		Play.Find ("Ground").transform.position += Vector3.up * 2;
		Play.Wait (1);
		Assert.Equal (2, npc.transform.position.y, 2);
		Assert.Equal ("NpcPath1", npc.target.name);
		Vector3 at = npc.transform.position;
		// A collision with the user car's rigidbody pauses the NPC for hitSleepTime. It must not
		// move until just before that time and must have moved forward along z just after it.
		npc.SendMessage ("OnCollisionEnter", new Collision { rigidbody = Car.GetComponent<Rigidbody> () });
		Play.Wait (npc.hitSleepTime - 0.1f);
		Assert.Equal (at, npc.transform.position);
		Play.Wait (0.2f);
		Assert.True (npc.transform.position.z > at.z);
		// Leaving the car's main trigger removes or deactivates the NPC, so GameObject.Find
		// returns null one frame later.
		npc.SendMessage ("OnTriggerExit", Play.Find<Collider> ("CarMainTrigger"));
		Play.Wait (0.02f);
		Assert.Null (Play.Find ("NpcCar"));
		Play.NoException ();
	}

	[Fact]
	public void AutopilotZone ()
	{
		Play.Start ("ingame");
		AutoMoveControl zone = Play.Find<AutoMoveControl> ("AutoMove");
		RCCAIControl ai = Car.GetComponent<RCCAIControl> ();
		float speed = Car.maxspeed, steer = Car.steerAngle, high = Car.highspeedsteerAngle;
		// A second collider tagged Player, parented to the car, checks that the area keeps the
		// autopilot on while any of the car's colliders is still inside.
		Transform wheel = new GameObject ("Wheel", typeof (BoxCollider)).transform;
		wheel.tag = "Player";
		wheel.parent = Car.transform;
		// Leaving the end zone before ever entering the start zone changes nothing.
		Trigger ("AutoEnd", "Exit");
		// Entering the start zone twice keeps the car's own values for the exit.
		Trigger ("AutoStart", "Enter");
		// A second enter must not overwrite the values saved on the first, or the restore at
		// AutoEnd would bring back the zone's AI values.
		Trigger ("AutoStart", "Enter");
		Trigger ("AutoArea", "Enter");
		Play.Wait (0.1f);
		// Entering the area turns on the AI state, the AI component and the waypoint tracker. It
		// also points the tracker at the zone's path and applies the zone's AI speed and steering
		// values.
		Assert.True (ai.aiState && ai.enabled && Car.GetComponent<CurvyWaypointProgressTracker> ().enabled);
		Assert.Same (zone.path, Car.GetComponent<CurvyWaypointProgressTracker> ().circuit);
		Assert.Equal (new[] { zone.AicarValues.maxSpeed, zone.AicarValues.maxSteerAngle, zone.AicarValues.maxSteerAngleAtHighestSpeed }, new[] { Car.maxspeed, Car.steerAngle, Car.highspeedsteerAngle });
		Trigger ("AutoArea", "Exit");
		Play.Wait (0.1f);
		Assert.False (ai.aiState);
		// One of the car's two colliders leaves the area: the autopilot stays on.
		Trigger ("AutoArea", "Enter");
		Trigger ("AutoArea", "Enter", wheel);
		Trigger ("AutoArea", "Exit", wheel);
		Play.Wait (0.1f);
		Assert.True (ai.aiState);
		// Leaving the end zone switches the AI off and restores the speed and steering values the
		// car had before the first start-zone entry.
		Trigger ("AutoEnd", "Exit");
		Play.Wait (0.1f);
		Assert.False (ai.aiState || ai.enabled);
		Assert.Equal (new[] { speed, steer, high }, new[] { Car.maxspeed, Car.steerAngle, Car.highspeedsteerAngle });
		Play.NoException ();
	}

	[Fact]
	public void SpeedArea ()
	{
		Play.Start ("ingame");
		Play.Wait (0.1f);
		Rigidbody body = Car.GetComponent<Rigidbody> ();
		SpeedArea area = Play.Find<SpeedArea> ("SpeedArea");
		float top = Car.maxspeed;
		Trigger ("SpeedArea", "Enter");
		Play.Wait (0.5f);
		Assert.Equal (area.boostSpeed, Car.maxspeed);
		// After 0.5 s in the area, forward speed must equal boostForce / mass * 0.5, which is what
		// a constant boost force over the wait would give. With a force of 1000 and a mass of 1000
		// that is 0.5.
		Assert.Equal (area.boostForce / body.mass * 0.5f, Vector3.Dot (body.velocity, Car.transform.forward), 3);
		Trigger ("SpeedArea", "Exit");
		Vector3 v = body.velocity;
		Play.Wait (0.5f);
		Assert.Equal (top, Car.maxspeed);
		// On exit the top speed is back to its earlier value, and no force is applied any more, so
		// the velocity is unchanged after another 0.5 s.
		Assert.Equal (v, body.velocity);
		// The autopilot zone after it sets its own top speed.
		Trigger ("AutoStart", "Enter");
		Play.Wait (0.1f);
		Assert.Equal (Play.Find<AutoMoveControl> ("AutoMove").AicarValues.maxSpeed, Car.maxspeed);
	}

	[Fact]
	public void Ride ()
	{
		Play.Start ("ingame");
		Rider rider = new GameObject ("Rider").AddComponent<Rider> ();
		// Both names are registered separately. The final notes must list each exactly once, in
		// order.
		NotificationCenter.DefaultCenter.AddObserver (rider, "RideCar");
		NotificationCenter.DefaultCenter.AddObserver (rider, "UnRideCar");
		VehicleController ride = Play.Find<VehicleController> ("RideCar");
		// Away from the car the key does nothing.
		Engine.Tap (KeyCode.V);
		Play.Wait (0.6f);
		Assert.Empty (rider.notes);
		Trigger ("Ride", "Enter");
		Engine.Tap (KeyCode.V);
		// The car is not usable 0.4 s after pressing V but is by 0.6 s, so boarding completes
		// somewhere in that window and plays the ride sound.
		Play.Wait (0.4f);
		Assert.False (ride.isCanUse);
		Play.Wait (0.2f);
		Assert.True (ride.isCanUse);
		Assert.Contains ("MasterAudio: play Ride", Play.log);
		// C leaves the car. After 0.6 s it is no longer usable, and the rider has seen RideCar
		// then UnRideCar.
		Engine.Tap (KeyCode.C);
		Play.Wait (0.6f);
		Assert.False (ride.isCanUse);
		Assert.Equal (new[] { "RideCar", "UnRideCar" }, rider.notes);
	}

	[Fact]
	public void Dancers ()
	{
		Play.Start ("ingame");
		Play.Wait (0.02f);
		DancePeople dancer = Play.Find<DancePeople> ("Dancer");
		Animator animator = dancer.GetComponent<Animator> ();
		Assert.Equal ("dance", animator.currentState);
		// Three points at x = 5 and z = 0, 1.5 and 3, all at y = 0.
		Transform[] points = new Transform[3];
		for (int i = 0; i < 3; i++) {
			points [i] = new GameObject ("Point" + i).transform;
			points [i].position = new Vector3 (5, 0, i * 1.5f);
		}
		dancer.WalkToTarget (points);
		Play.Wait (1);
		Assert.Equal ("IdleWalk", animator.currentState);
		// After one second the dancer stands at (5, 0, 1), between the first two points, in the
		// IdleWalk state.
		Assert.True (Vector3.Distance (new Vector3 (5, 0, 1), dancer.transform.position) < 0.01f);
		Play.Wait (0.5f);
		Assert.Equal ("UphillWalk", animator.currentState);
		// Half a second later it is in UphillWalk and has gained height, even though every point
		// lies at y = 0.
		Assert.True (dancer.transform.position.y > 0);
		Play.Wait (1.5f);
		// By the end of the path the dancer's object is deactivated.
		Assert.False (dancer.gameObject.activeSelf);
		Play.NoException ();
	}

	[Fact]
	public void Breakables ()
	{
		Play.Start ("ingame");
		GameObject[] pieces = Play.Find<rigidbodyCheck> ("Breakables").childGameObjects;
		// Pieces carry no rigidbody until the trigger. Afterwards every piece has one with mass 5.
		Assert.Null (pieces [0].GetComponent<Rigidbody> ());
		Trigger ("Breakables", "Enter");
		Assert.All (pieces, piece => Assert.Equal (5, piece.GetComponent<Rigidbody> ().mass));
	}

	[Fact]
	public void Decoration ()
	{
		Play.Start ("ingame");
		Material door = Play.Find<Renderer> ("ColorDoor").material;
		AdScroll ad = Play.Find<AdScroll> ("Billboard");
		// The door colour steps through red, green and yellow at half brightness, about 0.3 s per
		// step. Near allows a total difference of 0.1.
		foreach (Color colour in new[] { Color.red, Color.green, Color.yellow }) {
			Play.Wait (0.3f);
			Near (colour * 0.5f, door.color);
		}
		// Each changeInterval moves the billboard texture's y offset on by adUnitUvOffset. The
		// extra 0.2 s gives the first slide time to finish.
		Play.Wait (ad.changeInterval + 0.2f);
		Assert.Equal (ad.adUnitUvOffset, ad.adMatrial.mainTextureOffset.y);
		Play.Wait (ad.changeInterval);
		Assert.Equal (2 * ad.adUnitUvOffset, ad.adMatrial.mainTextureOffset.y);
		// Disabled in the middle of a slide, the offset stays at zero.
		Play.Wait (ad.changeInterval - 0.5f);
		ad.gameObject.SetActive (false);
		Assert.Equal (Vector2.zero, ad.adMatrial.mainTextureOffset);
		Play.Wait (1);
		Assert.Equal (Vector2.zero, ad.adMatrial.mainTextureOffset);
		// For stars = 1, 2 or 3 the score is one point above g1st, g2st or g3st, and the driver
		// must stand under Place(4 - stars). For example, stars = 2 adds g2st + 1 and expects
		// Place2.
		for (int stars = 1; stars <= 3; stars++) {
			Play.Start ("ingame");
			Play.Wait (14);
			GDELevelDataData level = Main.Sington ().GetNowLevelData (1);
			Play.Click ("CarParkGameRule", "AddScore", (int)new[] { level.g1st, level.g2st, level.g3st } [stars - 1] + 1);
			Play.Click ("CarParkGameRule", "OnFinishTrigger");
			Play.Wait (3);
			Animator driver = Play.Find<Animator> ("Driver");
			Assert.Equal ("Place" + (4 - stars), driver.transform.parent.name);
			Assert.Equal ("applause3", driver.currentState);
			Assert.NotNull (Play.Find ("PodiumStar"));
		}
		Play.NoException ();
	}

	[Fact]
	public void LevelData ()
	{
		Play.Start ();
		Dictionary<string, object> file = (Dictionary<string, object>)Main.Sington ().GetGameDate () ["Level2"];
		GDELevelDataData level = Main.Sington ().GetNowLevelData (2);
		// GetNowLevelData(2) starts from the Level2 entry of the game data. Time is converted to
		// float because the dictionary holds it as an object.
		Assert.Equal (Convert.ToSingle (file ["Time"]), level.Time);
		Assert.Equal (file ["item"], level.item);
		// Setting Time and item saves them: Time appears under PlayerPrefs "Level2_Time", and item
		// is seen by a fresh GetNowLevelData(2).
		level.Time += 5;
		level.item++;
		Assert.Equal (level.Time, PlayerPrefs.GetFloat ("Level2_Time"));
		Assert.Equal (level.item, Main.Sington ().GetNowLevelData (2).item);
		// Reset_Time brings Time back to the file value, and ResetAll does the same for item. Both
		// show through the shared data returned by a new lookup.
		level.Reset_Time ();
		Assert.Equal (Convert.ToSingle (file ["Time"]), level.Time);
		Assert.Equal (level.Time, Main.Sington ().GetNowLevelData (2).Time);
		level.ResetAll ();
		Assert.Equal (file ["item"], level.item);
		Assert.Equal (level.item, Main.Sington ().GetNowLevelData (2).item);
	}

	[Fact]
	public void NpcBrakesForBarriersAndKeepsLastPoint ()
	{
		Play.Start ("ingame");
		CarAutoMove npc = Play.Find<CarAutoMove> ("NpcCar");
		Play.Wait (0.2f);
		GameObject barrier = new GameObject ("Barrier", typeof (BoxCollider));
		barrier.layer = 9;
		// Placed 0.6 units beyond rayDistance along the NPC's ray. Within 0.2 s nowSpeed must
		// reach 0.
		barrier.transform.position = npc.ray.position + npc.ray.forward * (npc.rayDistance + 0.6f);
		Play.Wait (0.2f);
		Assert.Equal (0, npc.nowSpeed);
		barrier.SetActive (false);
		Play.Wait (1);
		// Once the barrier is gone, nowSpeed climbs back gradually: partway after one second and
		// at full speed after two.
		Assert.InRange (npc.nowSpeed, 0.1f, npc.speed - 0.1f);
		Play.Wait (1);
		Assert.Equal (npc.speed, npc.nowSpeed);
		CurvySplineSegment last = Play.Find<CurvySplineSegment> ("NpcPath2");
		// With NpcPath2 as the target and the NPC moved onto it, the target must stay NpcPath2
		// rather than moving on.
		npc.target = last;
		npc.transform.position = last.transform.position;
		Play.Wait (1);
		Assert.Same (last, npc.target);
		Play.NoException ();
	}

	[Fact]
	public void SavedLevelValueWinsAndUnchangedIsNotSaved ()
	{
		Play.Start ();
		// Saved PlayerPrefs values win over the game data for int, float, string and bool fields,
		// with the bool read from the int 1.
		PlayerPrefs.SetInt ("Level3_box", 9);
		PlayerPrefs.SetFloat ("Level3_g1st", 1);
		PlayerPrefs.SetString ("Level3_showName", "Saved");
		PlayerPrefs.SetInt ("Level3_isunlcok", 1);
		GDELevelDataData level = Main.Sington ().GetNowLevelData (3);
		Assert.Equal (new object[] { 9, 1f, "Saved", true }, new object[] { level.box, level.g1st, level.showName, level.isunlcok });
		PlayerPrefs.DeleteAll ();
		level = Main.Sington ().GetNowLevelData (3);
		// After DeleteAll, assigning each field its own current value must create no key, so
		// unchanged values are not written.
		level.item = level.item;
		level.Time = level.Time;
		level.showName = level.showName;
		level.isunlcok = level.isunlcok;
		Assert.False (PlayerPrefs.HasKey ("Level3_item") || PlayerPrefs.HasKey ("Level3_Time") || PlayerPrefs.HasKey ("Level3_showName") || PlayerPrefs.HasKey ("Level3_isunlcok"));
	}
}
