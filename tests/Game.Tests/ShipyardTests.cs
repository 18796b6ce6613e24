/*
 * Works the shipyard panels of SceneMainv2 through clicks: choosing aircraft, buying, upgrading
 * stats, the locked and full-edition cases, the ship view's labels and turning the view. Menu sets
 * the credits before the scene loads, so the menu shows them, and Aircraft reads a vehicle's
 * record from GameDataCloud. The tests check purchases and upgrades through that record, both
 * before and after Restart.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Job 8: the shipyard of the main menu (SceneMainv2).
public class ShipyardTests : World {
	static GameObject Go(string name) { return StandIn.Objects.First(g => g.name == name); }
	static dfButton Button(string name) { return Go(name).GetComponent<dfButton>(); }
	static string Text(string name) { return Go(name).GetComponent<dfLabel>().Text; }
	static ObjectVehicles Aircraft(int id) { return GameDataCloud.getInstance().getmyDataVehicle(id); }

	static void Menu(int credits) {
		GameDataCloud.getInstance().setCredits(credits);
		Scenes.Register();
		StandIn.LoadScene("SceneMainv2");
		StandIn.Step();
	}

	[Fact]
	public void BuysAnAircraftAndUpgradesIt() {
		Menu(600);
		StandIn.Click(Go("ButtonShipyard"));
		// The view opens on the F18.
		Assert.Equal("F18", Text("AircraftLabelShip"));
		StandIn.Click(Go("ButtonAircraftType2"));
		Assert.Equal("F22", Text("AircraftLabelShip"));
		// The F22 costs 500 and, not yet owned, shows the buy button.
		Assert.Equal("500", Text("AircraftLabelCredits"));
		Assert.True(Button("AircraftButtonBuyShip").IsVisible);

		StandIn.Click(Go("AircraftButtonBuyShip"));
		// 600 credits minus 500 leaves 100; buying also makes the F22 the selected vehicle and
		// hides the buy button.
		Assert.Equal(100, GameDataCloud.getInstance().getCredits());
		Assert.Equal("100", Text("LabelCredits"));
		Assert.True(Aircraft(2).getBuy());
		Assert.Equal(2, GameDataCloud.getInstance().getVehicle());
		Assert.False(Button("AircraftButtonBuyShip").IsVisible);
		// the last 100 credits buy one hull upgrade; the next is refused
		StandIn.Click(Go("AircraftButtonAddExtraHullShip"));
		Assert.False(Button("AircraftButtonAddExtraHullShip").IsVisible);
		StandIn.Click(Go("AircraftButtonAddExtraHullShip"));
		Assert.Equal(0, GameDataCloud.getInstance().getCredits());
		// The single upgrade adds 0.2 to life and spends the remaining credits.
		Assert.Equal(0.2f, Aircraft(2).getExtralife(), 4);

		Restart();
		Menu(GameDataCloud.getInstance().getCredits());
		Assert.True(Aircraft(2).getBuy());
		Assert.Equal(2, GameDataCloud.getInstance().getVehicle());
		Assert.Equal(0.2f, Aircraft(2).getExtralife(), 4);
		// After Restart the purchase, the upgrade and the empty balance are all kept, and the view
		// opens on the F22.
		Assert.Equal("0", Text("LabelCredits"));
		Assert.Equal("F22", Text("AircraftLabelShip"));
	}

	[Fact]
	public void RefusesWithoutCreditsAndType2InTheFreeEdition() {
		Menu(999);
		StandIn.Click(Go("ButtonShipyard"));
		StandIn.Click(Go("ButtonAircraftType3"));
		StandIn.Click(Go("AircraftButtonBuyShip"));
		// 999 credits are not enough for type 3, so nothing is bought and the balance is
		// untouched.
		Assert.False(Aircraft(3).getBuy());
		Assert.Equal(999, GameDataCloud.getInstance().getCredits());

		// enough credits for the Mig29, but it is type 2: only in the full edition
		GameDataCloud.getInstance().setCredits(5000);
		StandIn.Click(Go("ButtonAircraftType4"));
		Assert.Equal("Mig29", Text("AircraftLabelShip"));
		Assert.False(Button("AircraftButtonBuyShip").IsVisible);
		Assert.True(Go("AircraftLabelOnlyAvailableFull").GetComponent<dfLabel>().IsVisible);
		StandIn.Click(Go("AircraftButtonBuyShip"));
		Assert.False(Aircraft(4).getBuy());
		Assert.Equal(5000, GameDataCloud.getInstance().getCredits());
		// viewing an aircraft not owned leaves the selected one
		Assert.Equal(1, GameDataCloud.getInstance().getVehicle());
		Assert.False(Button("AircraftButtonAddExtraHullShip").IsVisible);
	}

	[Fact]
	public void UpgradesStopAtTheirMaximaAndAreSaved() {
		// The progress bars are named by stat, while the buttons use Hull and SpeedMax; the two
		// lists follow that naming.
		string[] stats = { "Life", "Damage", "Speedmax", "Aceleration" };
		Menu(1600);
		StandIn.Click(Go("ButtonShipyard"));
		// Eight clicks per stat go past every maximum, so the extra clicks test the cap.
		foreach (string stat in new string[] { "Hull", "Damage", "SpeedMax", "Aceleration" })
			for (int i = 0; i < 8; i++) StandIn.Click(Go("AircraftButtonAddExtra" + stat + "Ship"));
		// F18: life 1 -> 2 (5 upgrades), damage 0.1 -> 0.2 (2), speed 8 -> 12 (4), acceleration 2 -> 4 (5)
		Assert.Equal(0, GameDataCloud.getInstance().getCredits());
		foreach (string stat in stats) {
			dfProgressBar bar = Go("AircraftProgressBar" + stat).GetComponent<dfProgressBar>();
			Assert.Equal(bar.MaxValue, bar.Value, 3);
		}
		// Labels scale the stats: life 2 is shown as 200 and top speed 12 as 24.
		Assert.Equal("200", Text("AircraftLabelLife"));
		Assert.Equal("24", Text("AircraftLabelSpeedmax"));

		Restart();
		Menu(GameDataCloud.getInstance().getCredits());
		ObjectVehicles f18 = Aircraft(1);
		// The saved values are the amounts added: life +1, damage +0.1, speed +4 and acceleration
		// +2.
		Assert.Equal(new float[] { 1f, 0.1f, 4f, 2f }, new float[] { f18.getExtralife(), f18.getExtradanger(), f18.getExtravelocity(), f18.getExtraaceleration() });
		foreach (string stat in stats) {
			dfProgressBar bar = Go("AircraftProgressBar" + stat).GetComponent<dfProgressBar>();
			Assert.Equal(bar.MaxValue, bar.Value, 3);
		}
	}

	[Fact]
	public void ShipViewFillsItsLabels() {
		Menu(100);
		MenuShipyardController ships = Go("PanelShipyardShip").GetComponent<MenuShipyardController>();
		Assert.NotNull(GameObject.Find("GEVehicleSelect"));
		// Fills the ship view from the F18 record: life 1, top speed 8, no price since it is
		// owned, and a life bar whose maximum is 2.
		ships.LoadDataShipGUI(Aircraft(1));
		StandIn.Step();
		Assert.Equal("F18", Text("ShipLabelShip"));
		Assert.Equal("1", Text("ShipLabelLife"));
		Assert.Equal("8", Text("ShipLabelSpeedmax"));
		Assert.Equal("0", Text("ShipLabelCredits"));
		Assert.Equal(2f, Go("ShipProgressBarLife").GetComponent<dfProgressBar>().MaxValue);
		Assert.True(Button("ShipButtonAddExtraHullShip").IsVisible);
		Assert.False(Button("ShipButtonBuyShip").IsVisible);
		ships.LoadDataShipGUI(Aircraft(2));
		// Loading the unowned F22 swaps the upgrade button for the buy button.
		Assert.True(Button("ShipButtonBuyShip").IsVisible);
		Assert.False(Button("ShipButtonAddExtraHullShip").IsVisible);
		// The green sprite marks an available ship and the brown padlock sprite a locked one.
		Assert.Equal("boton menu verde", Button("ButtonCorvette").BackgroundSprite);
		Assert.Equal("boton menu marron candado", Button("ButtonBattleship").BackgroundSprite);
		// the ship view hides the aircraft; its buttons show theirs through the aircraft view
		Assert.Null(GameObject.Find("GEVehicleSelect"));
		StandIn.Click(Go("ButtonBattleship"));
		Assert.Equal("F22", Text("AircraftLabelShip"));
	}

	[Fact]
	public void CameraAndTouchTurnTheView() {
		Menu(0);
		Transform camera = GameObject.Find("Main Camera").transform;
		StandIn.Hold(KeyCode.A);
		StandIn.Run(0.9f);
		StandIn.Release(KeyCode.A);
		// 100 degrees a second around the aircraft's spot, looking at it, the music with it
		Assert.Equal(-12f, camera.position.x, 1);
		Assert.Equal(0f, camera.position.z, 1);
		Assert.True(camera.forward.x > 0.9f);
		Assert.Equal(camera.position, GameObject.Find("Game Music").transform.position);
		StandIn.Hold(KeyCode.D);
		StandIn.Run(0.9f);
		StandIn.Release(KeyCode.D);
		// D for the same time swings it back to z -12.
		Assert.Equal(-12f, camera.position.z, 1);

		GameObject aircraft = GameObject.Find("GEVehicleSelect");
		// Dragging from the centre of a 1920 by 1080 view 500 pixels to the right turns the
		// aircraft to a yaw between 180 and 359 degrees.
		StandIn.SetMouse(new Vector3(960, 540, 0));
		StandIn.Click(aircraft);
		StandIn.SetMouse(new Vector3(1460, 540, 0));
		StandIn.Drag(aircraft);
		float yaw = aircraft.transform.eulerAngles.y;
		Assert.True(yaw > 180f && yaw < 359f, "yaw " + yaw);
	}
}
