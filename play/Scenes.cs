// Stands in for the Unity project's scene and prefab files: it builds in code the objects, components
// and field links that Unity would load for each scene, names each object after the field that holds
// it, and wires each button to its handler, as NGUI buttons are wired in a scene.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using PriraDor;

public static class Scenes {

	public static void Register () {
		// Home builds nothing, so loading it leaves an empty scene.
		Engine.scenes["Home"] = delegate {};
		Engine.scenes["SelectLevel"] = SelectLevel;
		Engine.scenes["Main"] = Level;
		Engine.scenes["Shop"] = Shop;

		GameObject sound = Engine.NewPrefab ("SoundManager");
		SoundManager manager = sound.AddComponent<SoundManager> ();
		foreach (FieldInfo field in typeof (SoundManager).GetFields ()) {
			if (field.FieldType == typeof (AudioSource)) {
				// Each public AudioSource field gets its own child object, named after the field.
				field.SetValue (manager, Child<AudioSource> (field.Name, sound));
			}
		}
		Resources.prefabs["SoundManager"] = sound;
		Resources.prefabs["ParticleManager"] = Engine.NewPrefab ("ParticleManager").AddComponent<ParticleManager> ().gameObject;
	}

	static GameObject Obj (string name, GameObject parent, bool active = true, float x = 0) {
		GameObject go = new GameObject (name);
		if (parent != null) {
			go.transform.parent = parent.transform;
		}
		go.SetActive (active);
		// This is set after parenting, so x is relative to the parent; y and z are always 0.
		go.transform.localPosition = new Vector3 (x, 0, 0);
		return go;
	}

	static T Child<T> (string name, GameObject parent, bool active = true) where T : Component, new () {
		return Obj (name, parent, active).AddComponent<T> ();
	}

	static GameObject Button (string name, GameObject parent, UIEventListener.VoidDelegate onClick, bool touch = true) {
		GameObject go = Obj (name, parent);
		// The collider is added even when the button is not touchable, only disabled, so a script
		// can turn it on later.
		go.AddComponent<BoxCollider> ().enabled = touch;
		// Assigning replaces any earlier handler on this object.
		UIEventListener.Get (go).onClick = onClick;
		return go;
	}

	static GameObject Tab (string name, GameObject parent, UIEventListener.VoidDelegate onClick, string sprite) {
		GameObject go = Button (name, parent, onClick);
		// The tab's look lives on a child bg, which the tests read as btn_Coin/bg and so on.
		Child<UISprite> ("bg", go).spriteName = sprite;
		return go;
	}

	static void SelectLevel () {
		Obj ("ShowAdmob", null).AddComponent<ShowAdmob> ();

		GetListLevel list = Obj ("GetListLevel", null).AddComponent<GetListLevel> ();
		list.listLevel = Obj ("listLevel", list.gameObject);
		// There is one slot per level, 68 in all. The level items end up inside them, as the tests
		// read slot 68/LevelIns 68/lNumLevel.
		for (int i = 1; i <= 68; i++) {
			Child<UISprite> ("slot " + i, list.listLevel);
		}
		// This is a template, cloned for each level; its lock starts hidden.
		GameObject item = Engine.NewPrefab ("levelItem");
		item.AddComponent<BoxCollider> ();
		Child<UISprite> ("bg", item).spriteName = "bg_lv";
		LevelItemObj itemObj = item.AddComponent<LevelItemObj> ();
		itemObj.lNumLevel = Child<UILabel> ("lNumLevel", item);
		itemObj.lockItem = Obj ("lockItem", item, false);
		list.levelItem = item;
		list.scrollBar = Child<UIScrollBar> ("scrollBar", list.gameObject);

		SelectLevelButton buttons = Obj ("SelectLevelButton", null).AddComponent<SelectLevelButton> ();
		Button ("btn_Back", buttons.gameObject, go => buttons.ButtonBack ());
		Button ("btn_Shop", buttons.gameObject, go => buttons.ButtonShop ());
	}

	static void Level () {
		// Only the Main scene sets the camera that touches are read through.
		UICamera.currentCamera = Obj ("Camera", null).AddComponent<Camera> ();

		MainScene main = Obj ("MainScene", null).AddComponent<MainScene> ();
		GameObject m = main.gameObject;
		main.lNumLevel = Child<UILabel> ("lNumLevel", m);
		main.lNumCoin = Child<UILabel> ("lNumCoin", m);
		TweenScale pulse = main.lNumCoin.gameObject.AddComponent<TweenScale> ();
		// Disabled so the coin label does not pulse from the start.
		pulse.enabled = false;
		pulse.onFinished = main.FinishScaleNumCoin;
		main.chickenParent = Obj ("chickenParent", m);
		main.archorLeft = Child<ArchorLeft> ("archorLeft", m);
		// The player needs some HP left, or the level cannot be won.
		main.archorLeft.numHpPlayer = 100;

		// The popup is active itself but hidden under an inactive root; activating the root shows
		// it.
		PopupWin win = Child<PopupWin> ("PopupWin", Obj ("PopupWinRoot", null, false));
		GameObject w = win.gameObject;
		main.popupWin = win;
		w.AddComponent<TweenScale> ().onFinished = win.OnFinishScale;
		win.lCoinbonus = Child<UILabel> ("lCoinbonus", w, false);
		win.lCoin = Child<UILabel> ("lCoin", w, false);
		win.lTotalCoin = Child<UILabel> ("lTotalCoin", w, false);
		win.sCup = Obj ("sCup", w, false);
		win.sLight = Obj ("sLight", w, false);
		win.lMaxLevel = Obj ("lMaxLevel", w, false);
		// The win buttons start untouchable, and the popup has to enable their colliders.
		win.btn_Next = Button ("btn_Next", w, go => win.ClickButtonNext (), false);
		win.btn_Reset = Button ("btn_Reset", w, go => win.ClickButtonReset (), false);
		win.btn_Level = Button ("btn_Level", w, go => win.ClickButtonLevel (), false);

		PopupFail fail = Child<PopupFail> ("PopupFail", Obj ("PopupFailRoot", null, false));
		GameObject f = fail.gameObject;
		main.popupFail = fail;
		f.AddComponent<TweenScale> ().onFinished = fail.OnFinishScale;
		fail.lCoin = Child<UILabel> ("lCoin", f, false);
		fail.lTotalCoin = Child<UILabel> ("lTotalCoin", f, false);
		Button ("btn_Resume", f, go => fail.ClickButtonResum ());
		Button ("btn_Level", f, go => fail.ClickButtonLevel ());
		Button ("btn_Shop", f, go => fail.ClickButtonShop ());

		// Pause is a root of its own, inactive until btn_Pause is clicked.
		PopupPause pause = Child<PopupPause> ("PopupPause", null, false);
		main.popupPause = pause;
		pause.lLevel = Child<UILabel> ("lLevel", pause.gameObject);
		Button ("btn_Resume", pause.gameObject, go => pause.ButtonResum ());
		Button ("btn_Reset", pause.gameObject, go => pause.ButtonReset ());
		Button ("btn_Level", pause.gameObject, go => pause.ButtonLevel ());
		// Pausing sets Time.timeScale to 0, which holds the level timer, and stops all three music
		// loops.
		main.btn_Pause = Button ("btn_Pause", m, go => {
			pause.gameObject.SetActive (true);
			Time.timeScale = 0;
			SoundManager.StopMainBG ();
			SoundManager.StopChimkeu_Main ();
			SoundManager.StopHomeBG ();
		});

		TimeEnemyBar bar = Obj ("TimeEnemyBar", null).AddComponent<TimeEnemyBar> ();
		bar.fillAmountBar = Child<UISprite> ("fillAmountBar", bar.gameObject).gameObject;
		// The enemy starts at x 141. The tests expect it to move 141/55 ≈ 2.564 a second, reaching
		// 0 at 55 s.
		bar.enemy = Obj ("enemy", bar.gameObject, true, 141);
		bar.lTime = Child<UILabel> ("lTime", bar.gameObject);

		PanelListButtonGun guns = Obj ("PanelListButtonGun", null).AddComponent<PanelListButtonGun> ();
		guns.listButtonIst = new List<ButtonGun> ();
		// There are gun buttons for guns 2 to 6 only, and the index is the gun number.
		for (int i = 2; i <= 6; i++) {
			ButtonGun button = Engine.NewPrefab ("ButtonGun " + i).AddComponent<ButtonGun> ();
			button.btnGun_Index = i;
			guns.listButtonIst.Add (button);
		}

		// The collider lets touches reach PositionTouch.
		Obj ("TouchArea", null).AddComponent<BoxCollider> ().gameObject.AddComponent<PositionTouch> ();
		// It starts at x 100 so that Scale's stretch shows in both position and scale.
		Obj ("TopBar", null, true, 100).AddComponent<Scale> ();
	}

	static void Shop () {
		ShopScene shop = Obj ("ShopScene", null).AddComponent<ShopScene> ();
		shop.lTotalCoin = Child<UILabel> ("lTotalCoin", shop.gameObject);
		// The panels are roots, not children of ShopScene, and the gun panel shows first.
		shop.panelBuyGun = Obj ("PanelBuyGun", null);
		shop.panelBuyCoin = Obj ("panelBuyCoin", null, false);
		shop.panelViewEnemy = Obj ("panelViewEnemy", null, false);
		shop.boxUse2 = Obj ("boxUse2", shop.gameObject);
		shop.boxUse3 = Obj ("boxUse3", shop.gameObject);

		ShopButton tabs = Obj ("ShopButton", null).AddComponent<ShopButton> ();
		tabs.panelGun = shop.panelBuyGun;
		tabs.panelBuyCoin = shop.panelBuyCoin;
		tabs.panelEnemy = shop.panelViewEnemy;
		Button ("btn_Back", tabs.gameObject, go => tabs.ButtonBack ());
		// The gun tab starts with the selected look, bg_button_tab_2.
		shop.btn_Gun = Tab ("btn_Gun", tabs.gameObject, go => tabs.ButtonListGun (), "bg_button_tab_2");
		shop.btn_Coin = Tab ("btn_Coin", tabs.gameObject, go => tabs.ButtonListCoin (), "bg_button_tab");
		shop.btn_Bird = Tab ("btn_Bird", tabs.gameObject, go => tabs.ButtonListEnemy (), "bg_button_tab");

		PanelBuyGun panel = shop.panelBuyGun.AddComponent<PanelBuyGun> ();
		panel.listGun = shop.panelBuyGun;
		panel.gunInList = new List<PanelOneGun> ();
		BoxGunUsed boxes = Obj ("BoxGunUsed", null).AddComponent<BoxGunUsed> ();
		boxes.boxgun2 = shop.boxUse2;
		boxes.boxgun3 = shop.boxUse3;
		boxes.gunIstInBox = new List<GunInBox> ();
		for (int i = 1; i <= 6; i++) {
			// row is declared inside the loop, so each handler below keeps its own row.
			PanelOneGun row = Child<UISprite> ("Gun " + i, shop.panelBuyGun).gameObject.AddComponent<PanelOneGun> ();
			row.gunSerial = i;
			// The price is (i - 1) * 100: gun 1 is free, gun 2 costs 100 and gun 6 costs 500.
			row.numCoinBuy = (i - 1) * 100;
			row.lSpriteBuy = Child<UILabel> ("lSpriteBuy", row.gameObject);
			row.btn_BuyGun = Button ("btn_BuyGun", row.gameObject, go => row.ButtonBuyGun ());
			row.btn_GetCoin = Button ("btn_GetCoin", row.gameObject, go => row.ButtonGetCoin ());
			row.btn_UseGun = Button ("btn_UseGun", row.gameObject, go => row.ButtonUseGun ());
			panel.gunInList.Add (row);
			if (i == 1) {
				// The first gun is the one the player starts with: its row has no button to show.
				row.btn_BuyGun.SetActive (false);
				row.btn_GetCoin.SetActive (false);
				row.btn_UseGun.SetActive (false);
				continue;
			}
			// There is an icon for guns 2 to 6; its collider lets a click on it empty its slot.
			GunInBox icon = Engine.NewPrefab ("GunInBox " + i).AddComponent<GunInBox> ();
			icon.gunIndex = i;
			icon.gameObject.AddComponent<BoxCollider> ();
			row.gunInsToBox = icon.gameObject;
			boxes.gunIstInBox.Add (icon);
		}
	}
}
