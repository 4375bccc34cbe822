using UnityEngine;

/// <summary>
/// Lays out each scene's objects, named as the scripts look them up, with blank textures for art.
/// </summary>
public static class Scenes
{
	static GameObject Make(string name, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	// A panel fades in and out through its TweenAlpha.
	static GameObject Panel(string name)
	{
		GameObject go = Make(name);
		go.AddComponent<UIPanel>();
		go.AddComponent<TweenAlpha>();
		return go;
	}

	static GameObject Label(string name, GameObject parent = null)
	{
		GameObject go = Make(name, parent);
		go.AddComponent<UILabel>();
		return go;
	}

	// The racing system keeps its level-load object across loads; the menu lays its own.
	static GameObject LevelLoad(bool always)
	{
		IRDSLevelLoadVariables kept = Object.FindObjectOfType<IRDSLevelLoadVariables>();
		if (kept != null && !always) return kept.gameObject;
		GameObject go = Make("LevelLoad");
		go.AddComponent<IRDSLevelLoadVariables>();
		return go;
	}

	public static General Menu()
	{
		GameObject loadlevel = LevelLoad(true);
		Make("IRDSManager").AddComponent<IRDSManager>();
		Make("MobileControls");
		// The preview camera rests on anchor "1"; the anchors stand 2 units apart.
		for (int i = 1; i <= 4; i++) Make(i.ToString()).transform.position = new Vector3(2 * (i - 1), 0, 0);
		General g = Make("Menu").AddComponent<General>();
		g.loadlevel = loadlevel;
		g.username = Panel("NamePanel");
		g.mainmenu = Panel("MainMenu");
		Make("Quit", g.mainmenu).AddComponent<TweenRotation>();
		g.modeselection = Panel("ModePanel");
		g.trackselection = Panel("TrackPanel");
		g.carselectionpanel = Panel("CarPanel");
		g.settingpanel = Panel("SettingsPanel");
		g.quitpanel = Panel("QuitPanel");
		Make("Confirm", g.quitpanel).AddComponent<TweenScale>();
		Make("Cancle", g.quitpanel).AddComponent<TweenScale>();
		g.loadingscrn = Panel("LoadingScreen");
		g.unlabel = Make("NameInput");
		g.unlabel.AddComponent<UIInput>();
		g.camera = Make("PreviewCamera");
		g.locked = Label("Locked");
		g.cleft = Make("LeftArrow");
		g.cright = Make("RightArrow");
		g.soundtexture = Make("SoundButton");
		g.soundtexture.AddComponent<UITexture>();
		g.on = new Texture { name = "on" };
		g.off = new Texture { name = "off" };
		return g;
	}

	/// <summary>
	/// The three tracks share this layout.
	/// </summary>
	public static ingamemenu Race()
	{
		GameObject levelload = LevelLoad(false);
		Make("IRDSManager").AddComponent<IRDSManager>();
		GameObject car = Make("PlayerCar");
		car.tag = "Player";
		car.AddComponent<IRDSNavigateTWaypoints>();
		GameObject cam = Make("RaceCamera");
		cam.AddComponent<IRDSCarCamera>();
		cam.AddComponent<IRDSCarGUI>();
		cam.AddComponent<GUIText>();
		Make("Sun").AddComponent<sunrotation>().transform.position = new Vector3(100, 50, 0);
		ingamemenu m = Make("InGameMenu").AddComponent<ingamemenu>();
		m.levelload = levelload;
		m.irdscam = cam;
		m.irdsstaticticsgui = Make("StatisticsGUI");
		m.mobilecontrols = Make("MobileControls");
		m.topbar = Make("TopBar");
		m.panelleft = Make("PanelLeft");
		m.panelright = Make("PanelRight");
		m.pausebutton = Make("PauseButton");
		m.camchangebutton = Make("CameraButton");
		m.endmenu = Make("EndMenu");
		m.pausemenu = Panel("PauseMenu");
		m.gameoverpanel = Panel("GameOver");
		m.percntlabel = Label("Progress", Make("ProgressBox"));
		m.timelabel = Label("Time", Make("TimeBox"));
		return m;
	}

	/// <summary>
	/// A database whose item ids are their positions, the player's equipment with EquipItems (two
	/// known ids and one unknown), a random-item button and a slot with its label for each slot.
	/// </summary>
	public static void Inventory()
	{
		InvDatabase db = Make("Database").AddComponent<InvDatabase>();
		db.items.Add(new InvBaseItem { id = 0, name = "Sword", slot = InvBaseItem.Slot.Weapon, minItemLevel = 1, maxItemLevel = 10 });
		db.items.Add(new InvBaseItem { id = 1, name = "Buckler", slot = InvBaseItem.Slot.Shield, minItemLevel = 5, maxItemLevel = 15 });
		db.items.Add(new InvBaseItem { id = 2, name = "Helmet", slot = InvBaseItem.Slot.Head, minItemLevel = 2, maxItemLevel = 4 });
		db.items.Add(new InvBaseItem { id = 3, name = "Axe", slot = InvBaseItem.Slot.Weapon, minItemLevel = 8, maxItemLevel = 20 });
		GameObject player = Make("Player");
		InvEquipment equipment = player.AddComponent<InvEquipment>();
		player.AddComponent<EquipItems>().itemIDs = new int[] { 0, 2, 9 };
		Make("RandomItem").AddComponent<EquipRandomItem>().equipment = equipment;
		foreach (InvBaseItem.Slot s in new[] { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Shield, InvBaseItem.Slot.Head })
		{
			GameObject go = Make(s.ToString());
			UIEquipmentSlot slot = go.AddComponent<UIEquipmentSlot>();
			slot.equipment = equipment;
			slot.slot = s;
			slot.label = go.AddComponent<UILabel>();
		}
	}
}
