/*
 * Reads commands from standard input, one per line, and answers each with a status line, or with
 * "cannot: " and the message when the command throws. Load clears the scene, keeping only objects
 * that carry IRDSLevelLoadVariables, and builds the named scene through Scenes. It also keeps that
 * scene's menu script in the static field script. Run either sets an engine or script field
 * directly, runs frames, sends OnClick to a named object, or calls a public parameterless method
 * declared on that script. Frames loads any level the scripts requested, and Status picks the
 * menu, race or inventory line by the script's type.
 */
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does the engine's part: lays out a scene, runs frames, presses the buttons typed on standard
/// input and prints a status line after each.
/// </summary>
public static class Host
{
	public static string scene;
	// The scene's menu script: General in the menu, ingamemenu in a race.
	public static MonoBehaviour script;

	static Host()
	{
		// The order matters: Application.LoadLevel(int) looks its name up here, and Load stores
		// the index of the name, which is -1 for a name not listed.
		Application.levels = new[] { "Menuandselection", "Monza Track", "Tutorial Track", "Offroadtrack", "Inventory" };
	}

	public static void Main(string[] args)
	{
		Load(args.Length > 0 ? args[0] : "Menuandselection");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// Catching here lets a bad line, such as "frames x" or "type" outside the menu (a
			// failed cast), print one "cannot:" line while reading goes on.
			try { Console.WriteLine(Run(line)); }
			catch (Exception e) { Console.WriteLine("cannot: " + e.Message); }
		}
	}

	/// <summary>
	/// Every object goes but the level-load object, which the racing system keeps across loads.
	/// </summary>
	public static void Load(string name)
	{
		// ToArray takes a copy, because Destroy removes each object from GameObject.all during the
		// loop.
		foreach (GameObject go in GameObject.all.ToArray())
			if (go.GetComponent<IRDSLevelLoadVariables>() == null) UnityEngine.Object.Destroy(go);
		// The request is cleared, or Frames would reload the same level before every frame.
		Application.requestedLevel = null;
		Application.loadedLevel = Array.IndexOf(Application.levels, name);
		scene = name;
		script = null;
		if (name == "Menuandselection") script = Scenes.Menu();
		else if (name == "Inventory") Scenes.Inventory();
		else script = Scenes.Race();
	}

	// A requested level is laid out before the next frame.
	public static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			// A level requested during a frame loads only at the start of the next one; after
			// "carselected", "frames 1" first lays out Monza Track and then runs one frame there.
			if (Application.requestedLevel != null) Load(Application.requestedLevel);
			Engine.Frame(1f / 60f);
		}
	}

	public static string Run(string line)
	{
		// The line splits at most once, so "type Ann Lee" gives the argument "Ann Lee".
		string[] words = line.Trim().Split(new[] { ' ' }, 2);
		string arg = words.Length > 1 ? words[1] : "";
		switch (words[0])
		{
			case "frames": Frames(int.Parse(arg)); break;
			case "type": ((General)script).unlabel.GetComponent<UIInput>().value = arg; break;
			// Any argument but "escape" clears the key; Engine.Frame also clears it after each
			// frame, so a press lasts one frame.
			case "key": Input.keyDown = arg == "escape" ? KeyCode.Escape : KeyCode.None; break;
			case "countdown": ((ingamemenu)script).irdscam.GetComponent<GUIText>().text = arg; break;
			case "waypoint": GameObject.FindGameObjectWithTag("Player").GetComponent<IRDSNavigateTWaypoints>().lastWaypointsForSpeed = int.Parse(arg); break;
			case "finish": UnityEngine.Object.FindObjectOfType<IRDSManager>().FL.endRace = true; break;
			case "click": GameObject.Find(arg).SendMessage("OnClick"); break;
			default:
				// DeclaredOnly limits buttons to the script's own methods, so inherited ones such
				// as StartCoroutine are not found. Invoke passes no arguments, so a method with
				// parameters throws, and Main reports it.
				MethodInfo button = script == null ? null : script.GetType().GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if (button == null) return "unknown command: " + words[0];
				button.Invoke(script, null);
				break;
		}
		return Status();
	}

	static string On(bool on) { return on ? "on" : "off"; }

	public static string Status()
	{
		string ads = "banner " + On(AdsManager.banner) + ", interstitials " + AdsManager.interstitials;
		if (script is General) return MenuStatus((General)script) + " | volume " + AudioListener.volume + " | " + ads + ", ads " + UnityEngine.Advertisements.Advertisement.shown;
		if (script is ingamemenu) return RaceStatus((ingamemenu)script) + " | " + ads;
		// The inventory scene leaves script null.
		return InventoryStatus();
	}

	static string MenuStatus(General g)
	{
		string shown = "";
		foreach (GameObject p in new[] { g.username, g.mainmenu, g.modeselection, g.trackselection, g.carselectionpanel, g.settingpanel, g.quitpanel, g.loadingscrn })
			if (p.GetComponent<UIPanel>().alpha == 1) shown += " " + p.name;
		IRDSLevelLoadVariables l = g.loadlevel.GetComponent<IRDSLevelLoadVariables>();
		return "shown:" + shown + " | car " + g.car + (g.locked.GetComponent<UILabel>().enabled ? " locked" : "")
			+ " | arrows left " + On(g.cleft.activeSelf) + " right " + On(g.cright.activeSelf) + " | preview camera " + On(g.camera.activeSelf)
			+ " | load: laps " + l.laps + ", ai " + l.numberOfAiCars + ", car " + l.selectedCar + ", player " + l.playerName
			+ ", preview " + On(l.initialPreviewOnRace) + ", DAC " + On(l.enableDAC) + ", racing line " + On(!l.disableRacingLine) + ", demo " + On(l.AIcarDemo)
			+ " | level " + (Application.requestedLevel ?? "-") + " | sound " + g.soundtexture.GetComponent<UITexture>().mainTexture?.name
			+ (Application.quitting ? " | quit" : "") + (Application.openedURL != null ? " | url " + Application.openedURL : "");
	}

	static string RaceStatus(ingamemenu m)
	{
		IRDSCarCamera cam = UnityEngine.Object.FindObjectOfType<IRDSCarCamera>();
		// The labels sit under box objects, so activeInHierarchy also reflects the box being
		// hidden.
		return "progress " + m.percntlabel.GetComponent<UILabel>().text + " " + On(m.percntlabel.activeInHierarchy)
			+ " | time " + m.timelabel.GetComponent<UILabel>().text + " " + On(m.timelabel.activeInHierarchy)
			+ " | controls " + On(m.mobilecontrols.activeSelf) + ", left " + On(m.panelleft.activeSelf) + ", right " + On(m.panelright.activeSelf)
			+ ", top " + On(m.topbar.activeSelf) + ", pause " + On(m.pausebutton.activeSelf) + ", camera " + On(m.camchangebutton.activeSelf)
			+ ", statistics " + On(m.irdsstaticticsgui.activeSelf) + ", end menu " + On(m.endmenu.activeSelf)
			+ " | game over " + m.gameoverpanel.GetComponent<UIPanel>().alpha + ", pause menu " + m.pausemenu.GetComponent<UIPanel>().alpha
			+ " | time scale " + Time.timeScale + " | view " + cam.view + ", road camera " + On(cam.roadCamera)
			+ " | level " + (Application.requestedLevel ?? "-");
	}

	static string InventoryStatus()
	{
		string line = "";
		InvEquipment equipment = UnityEngine.Object.FindObjectOfType<InvEquipment>();
		foreach (InvBaseItem.Slot s in new[] { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Shield, InvBaseItem.Slot.Head })
		{
			InvGameItem item = equipment.GetItem(s);
			// Each slot's label is found by the slot's name, as Scenes.Inventory names them:
			// Weapon, Shield, Head.
			line += s + " [" + GameObject.Find(s.ToString()).GetComponent<UILabel>().text + "] "
				+ (item == null ? "-" : item.quality + " level " + item.itemLevel) + " | ";
		}
		return line + "held " + (UIItemSlot.heldItem == null ? "-" : UIItemSlot.heldItem.baseItem.name);
	}
}
