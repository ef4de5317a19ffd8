/*
 * Builds a bare Sushi or Tribal kitchen by hand, taps its instant machine and checks that the made
 * item turns up in the first slot only once the database's preparation time has passed. Each test
 * sets the player prefs and the bundle array, registers the item's prefab in Resources, then
 * builds the scene between Host.BeginBuild and Host.EndBuild from the Kitchen, Machine, Prefab and
 * Obj helpers. Half a second of play follows before the preparation time is read and the machine
 * tapped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests {
	/// The instant machines of the Sushi and Tribal kitchens: a tap fills the free slots with the machine's item
	/// once the preparation time read from the restaurant's database has passed.
	public class InstantMachineTests {
		[Fact]
		public void TheRiceCookerMakesRiceIntoASlotAfterItsPreparationTime() {
			Game.Start();
			PlayerPrefs.SetInt("StateSelected", 8);
			PlayerPrefs.SetInt("SushiDemoCompleted", 1);
			// The array has 14 slots, and only the slot for this restaurant gets an empty bundle:
			// here 7 for state 8, and 9 for state 10 in the Tribal test.
			AssetBundleManager.bundleManagerInstance.bundle = new AssetBundle[14];
			AssetBundleManager.bundleManagerInstance.bundle[7] = AssetBundle.LoadFromMemory(new byte[0]);
			// The prefab is registered before the build, so the machine finds it under this path
			// when it instantiates its item.
			Resources.Register("_SushiFood/Rice", Prefab("Rice", "Rice", typeof(MovementSushi), typeof(TweenScale)));

			Host.BeginBuild();
			GameObject uiRoot = Kitchen();
			GameObject dbms = Obj("DBMS", null, typeof(ConnectDB), typeof(DBSushi));
			DBSushi db = dbms.GetComponent<DBSushi>();
			db.ingredients = new List<string>();
			db.tableTopLockObj = new GameObject[0];
			db.fishObj = Obj("FishTray", null, typeof(SpriteRenderer));
			Obj("Fish", db.fishObj, typeof(SpriteRenderer));
			db.fruitsObj = Obj("FruitsTray", null, typeof(SpriteRenderer));
			db.seaweedObj = Obj("SeaweedTray", null, typeof(SpriteRenderer));
			Obj("Seaweed", db.seaweedObj, typeof(SpriteRenderer));
			db.riceCookerObj = Machine("RiceCooker", typeof(SushiInstantMachine));
			db.soupMachineObj = Machine("SoupMachine");
			db.noodlesMachineObj = Machine("NoodlesMachine");
			// Only the rice cooker stays active; the other two machines exist for the database's
			// fields but are switched off.
			db.soupMachineObj.SetActive(false);
			db.noodlesMachineObj.SetActive(false);
			SushiInstantMachine machine = db.riceCookerObj.GetComponent<SushiInstantMachine>();
			machine.dbms = dbms;
			machine.uiRoot = uiRoot;
			Host.EndBuild();
			// The preparation time is read only after this half second and must be above zero by
			// then, so the start-up run here has to come first.
			Host.Run(0.5f);

			float preparation = db.ricePreparationTim;
			Assert.True(preparation > 0);
			Host.Tap(db.riceCookerObj);
			// The check straddles the preparation time by half a second each way: with 5 s,
			// nothing is there at 4.5 s and exactly one item is there at 5.5 s.
			Host.Run(preparation - 0.5f);
			Assert.Empty(Host.Named("Rice(Clone)"));
			Host.Run(1f);
			GameObject rice = Host.Named("Rice(Clone)").Single();
			Assert.Same(uiRoot.transform, rice.transform.parent);
			// Slot 0's position is both the item's local position and its Movement script's start
			// position, and the slot's flag reads false once it is filled.
			Assert.Equal(SushiInstantMachine.riceAvailablePosition[0], rice.transform.localPosition);
			Assert.Equal(SushiInstantMachine.riceAvailablePosition[0], rice.GetComponent<MovementSushi>().initialPos);
			Assert.False(SushiInstantMachine.riceBoolPosition[0]);
		}

		[Fact]
		public void TheButterMilkPotMakesButterMilkIntoASlotAfterItsPreparationTime() {
			Game.Start();
			PlayerPrefs.SetInt("StateSelected", 10);
			PlayerPrefs.SetInt("TribalDemoCompleted", 1);
			AssetBundleManager.bundleManagerInstance.bundle = new AssetBundle[14];
			AssetBundleManager.bundleManagerInstance.bundle[9] = AssetBundle.LoadFromMemory(new byte[0]);
			Resources.Register("_TribalFood/ButterMilk", Prefab("ButterMilk", "B", typeof(MovementTribal)));

			Host.BeginBuild();
			GameObject uiRoot = Kitchen();
			// Unlike the Sushi build, this one also adds a "GameController" object to the scene.
			Obj("GameController", null);
			GameObject dbms = Obj("DBMS", null, typeof(ConnectDB), typeof(DBTribal));
			GameObject pot = Machine("ButterMilkPot", typeof(TribalInstantMachine));
			TribalInstantMachine machine = pot.GetComponent<TribalInstantMachine>();
			// The machine's pot field points at the pot that carries the machine itself.
			machine.butterMilkPot = pot;
			machine.coconutBunch = Machine("CoconutBunch");
			machine.bambooRicePot = Machine("BambooRicePot");
			machine.dbms = dbms;
			machine.uiRoot = uiRoot;
			Host.EndBuild();
			Host.Run(0.5f);

			float preparation = dbms.GetComponent<DBTribal>().butterMilkPotPreparationTime;
			Assert.True(preparation > 0);
			Host.Tap(pot);
			Host.Run(preparation - 0.5f);
			Assert.Empty(Host.Named("ButterMilk(Clone)"));
			Host.Run(1f);
			GameObject butterMilk = Host.Named("ButterMilk(Clone)").Single();
			Assert.Same(uiRoot.transform, butterMilk.transform.parent);
			Assert.Equal(TribalInstantMachine.butterMilkAvailablePosition[0], butterMilk.transform.localPosition);
			Assert.Equal(TribalInstantMachine.butterMilkAvailablePosition[0], butterMilk.GetComponent<MovementTribal>().initialPos);
			Assert.False(TribalInstantMachine.butterMilkBoolPosition[0]);
		}

		/// What every kitchen item looks up when it comes: the "UI Root" it is put under and the "Dustbin"
		/// (a sprite with its lid and glow children).
		static GameObject Kitchen() {
			GameObject dustbin = Obj("Dustbin", null, typeof(SpriteRenderer));
			Obj("Lid", dustbin);
			Obj("Glow", dustbin);
			return Obj("UI Root", null);
		}

		/// A machine: its sprite, its audio source and its particles (child 0).
		static GameObject Machine(string name, params Type[] scripts) {
			// Every machine gets a sprite and an audio source first, then the scripts the caller
			// passes.
			GameObject machine = Obj(name, null, new[] { typeof(SpriteRenderer), typeof(AudioSource) }.Concat(scripts).ToArray());
			Obj("Particles", machine, typeof(ParticleSystem));
			return machine;
		}

		/// The item a machine instantiates from Resources: a tagged sprite with a collider, a detection collider
		/// (child 0), audio, a position tween and its Movement script.
		static GameObject Prefab(string name, string tag, params Type[] scripts) {
			GameObject item = Host.MakeAsset(new GameObject(name));
			item.tag = tag;
			foreach (Type type in new[] { typeof(SpriteRenderer), typeof(BoxCollider), typeof(AudioSource), typeof(TweenPosition) }.Concat(scripts))
				item.AddComponent(type);
			// The detection object is the item's only child, so it is child 0.
			GameObject detection = Host.MakeAsset(new GameObject(name + "Detection"));
			detection.AddComponent<BoxCollider>();
			detection.transform.SetParent(item.transform, false);
			return item;
		}

		static GameObject Obj(string name, GameObject parent, params Type[] components) {
			var go = new GameObject(name);
			// With worldPositionStays false, the child keeps its local position of zero under its
			// parent.
			if (parent != null) go.transform.SetParent(parent.transform, false);
			foreach (Type type in components) go.AddComponent(type);
			return go;
		}
	}
}
