using UnityEngine;
using Xunit;

namespace Tests {
	/// A tap on a tray puts the raw item on the next free pan or grill slot, and the item is cooked once the
	/// preparation time that the restaurant's database gives has passed.
	public class ItemPlacingTests {
		[Fact]
		public void USAPanCakeTrayPutsBatterOnThePanAndCooksIt() {
			Game.Start();
			PlayerPrefs.SetInt("StateSelected", 7);
			Bundle(6);
			Host.BeginBuild();
			GameObject uiRoot = Kitchen();
			var dbms = new GameObject("DBMS");
			dbms.AddComponent<ConnectDB>();
			DBUSA db = dbms.AddComponent<DBUSA>();
			db.panCakePanPosition = new[] { Blank("PanCakePan0"), Blank("PanCakePan1"), Blank("PanCakePan2") };
			db.coffeeMachineObj = Blank("CoffeeMachine");
			db.blueberryObj = Blank("Blueberry");
			GameObject tray = db.panCakeObj = Blank("PanCakeTray");
			tray.tag = "FreshPanCake";
			var placing = tray.AddComponent<ItemPlacingUSA>();
			placing.DBMS = dbms;
			placing.uiRoot = uiRoot;
			placing.freshPanCake = new[] { Item<MovementUSA>("FreshPanCake", 5), Item<MovementUSA>("FreshPanCake", 5), Item<MovementUSA>("FreshPanCake", 5) };
			Host.EndBuild();
			Host.Run(0.5f);

			Host.Tap(tray);
			Host.Run(0.5f);
			GameObject batter = placing.freshPanCake[0];
			Assert.True(batter.activeInHierarchy);
			Assert.Equal("FreshPanCake", batter.tag);
			Assert.Equal(ItemPlacingUSA.batterPlatePosition[0], batter.transform.localPosition);
			Assert.False(ItemPlacingUSA.tmpBatterPlatePosition[0]);

			Host.Run(db.panCakePanPrearationTime - 1f);
			Assert.Equal("FreshPanCake", batter.tag);
			Host.Run(1f);
			Assert.Equal("PanCake", batter.tag);
			Assert.Equal("P0roasted", batter.GetComponent<SpriteRenderer>().sprite.name);
			Assert.True(batter.GetComponent<BoxCollider>().enabled);
		}

		[Fact]
		public void BarbecueFishTrayPutsFishOnTheGrillAndCooksIt() {
			Game.Start();
			PlayerPrefs.SetInt("StateSelected", 4);
			Bundle(3);
			Host.BeginBuild();
			GameObject uiRoot = Kitchen();
			var dbms = new GameObject("DBMS");
			dbms.AddComponent<ConnectDB>();
			DBBarbecue db = dbms.AddComponent<DBBarbecue>();
			db.fishPanPosition = new[] { Blank("FishGrill0"), Blank("FishGrill1"), Blank("FishGrill2") };
			db.iceCreamMachineObj = Blank("IceCreamMachine");
			GameObject tray = db.fishPlateObj = Blank("FishTray");
			tray.tag = "FreshFish";
			var placing = tray.AddComponent<ItemPlacingBarbecue>();
			placing.DBMS = dbms;
			placing.uiRoot = uiRoot;
			placing.freshFish = new[] { Item<MovementBarbecue>("FreshFish", 6), Item<MovementBarbecue>("FreshFish", 6), Item<MovementBarbecue>("FreshFish", 6) };
			Host.EndBuild();
			Host.Run(0.5f);

			Host.Tap(tray);
			Host.Run(0.5f);
			GameObject fish = placing.freshFish[0];
			Assert.True(fish.activeInHierarchy);
			Assert.Equal("FreshFish", fish.tag);
			Assert.Equal(ItemPlacingBarbecue.fishPlatePosition[0], fish.transform.localPosition);
			Assert.False(ItemPlacingBarbecue.tmpFishPlatePosition[0]);

			Host.Run(db.fishPanPrearationTim - 1f);
			Assert.Equal("FreshFish", fish.tag);
			Host.Run(1f);
			Assert.Equal("Fish", fish.tag);
			Assert.Equal("F0roasted", fish.GetComponent<SpriteRenderer>().sprite.name);
			Assert.True(fish.GetComponent<BoxCollider>().enabled);
		}

		/// The restaurant's content, as SceneChanger loads it before the kitchen.
		static void Bundle(int index) {
			AssetBundleManager.bundleManagerInstance.bundle = new AssetBundle[14];
			AssetBundleManager.bundleManagerInstance.bundle[index] = AssetBundle.LoadFromMemory(new byte[0]);
		}

		/// What the items look up by name: the dustbin (with its glow child), the game controller and the UI root.
		static GameObject Kitchen() {
			var dustbin = new GameObject("Dustbin");
			dustbin.AddComponent<SpriteRenderer>();
			new GameObject("Lid").transform.SetParent(dustbin.transform, false);
			new GameObject("Glow").transform.SetParent(dustbin.transform, false);
			new GameObject("GameController");
			return new GameObject("UI Root");
		}

		/// A scene object that the database loader gives a sprite to (and to its first child).
		static GameObject Blank(string name) {
			var go = new GameObject(name);
			go.AddComponent<SpriteRenderer>();
			var child = new GameObject(name + "Child");
			child.AddComponent<SpriteRenderer>();
			child.transform.SetParent(go.transform, false);
			return go;
		}

		/// A pooled item, inactive until a tray takes it: its children (flame, burst, burnt... ; child 4 is the
		/// detection collider) and the components that the tray and the item's Movement script use.
		static GameObject Item<T>(string name, int children) where T : MonoBehaviour {
			var go = new GameObject(name);
			go.tag = name;
			go.SetActive(false);
			go.AddComponent<SpriteRenderer>();
			go.AddComponent<BoxCollider>();
			go.AddComponent<AudioSource>();
			go.AddComponent<TweenPosition>();
			go.AddComponent<TweenScale>();
			go.AddComponent<T>();
			for (int i = 0; i < children; i++) {
				var child = new GameObject(name + i);
				if (i == 4) child.AddComponent<BoxCollider>().enabled = false;
				child.transform.SetParent(go.transform, false);
			}
			return go;
		}
	}
}
