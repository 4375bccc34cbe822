/*
 * Runs the main menu of a racing game. Button handlers fade NGUI panels in and out with TweenAlpha
 * and record the chosen mode and track in static flags. The car is picked by sliding a camera
 * between four anchor objects, and Update watches each frame for the camera reaching one. Update
 * also redraws the lock label, arrows and sound icon and handles the Escape key. When a car is
 * confirmed, carselected writes the race settings into the IRDSLevelLoadVariables component on
 * loadlevel and loads the track scene.
 */
using UnityEngine;
using System.Collections;
using System;  //allows system-related operations
using System.Collections.Generic;  //Provides access to generic types related to collections
using UnityEngine.Advertisements;

public class General : MonoBehaviour {
	/// <summary>
	/// Static, so the sound choice outlives a scene load for the rest of the session; Update pushes
	/// it into AudioListener.volume every frame, and soundonoff only flips it.
	/// </summary>
	public static bool soundbool = true;
	public GameObject mainmenu,modeselection,trackselection,loadlevel,quitpanel,settingpanel,username,unlabel,camera,carselectionpanel,a1,a2,a3,a4; //menu variables
	public bool mainmenubool,settingbool,quitmenubool,modebool,trackslectionbool,carselectionbool;
	public string uname;
	/// <summary>
	/// Awake destroys whatever object is held here, and Update then stores this instance's
	/// loadlevel, so the static ends up holding the newest one.
	/// </summary>
	public static GameObject loadlevelstatic;
	public bool once = false;
	/// <summary>
	/// Mode flags: circuit, sprint and checkpoints each set their own flag and clear the other two.
	/// carselected reads them to pick laps and AI count.
	/// </summary>
	public static bool circuitbool;
	public static bool sprintbool;
	public static bool checkpointsbool;
	/// <summary>
	/// Track flags: track1, track2 and track3 set exactly one of these. carselected runs the block
	/// of whichever one is true.
	/// </summary>
	public static bool t1 = false;
	public static bool t2 = false;
	public static bool t3 = false;
	public GameObject locked,cright,cleft,loadingscrn;
	/// <summary>
	/// Unlock state for cars 2 to 4, read by Update to show or hide the locked label; Start forces
	/// car 2 unlocked.
	/// </summary>
	public bool okcar2 = true;
	public  bool okcar3 = false;
	public  bool okcar4 = false;
	/// <summary>
	/// Set by nextcar or previouscar to start a camera slide, and cleared by Update once the camera
	/// lands on an anchor.
	/// </summary>
	public bool next = false;
	public bool prev = false;
	public bool done = false;
	/// <summary>
	/// Camera slide speed in units per second. At 5 units and 60 fps the camera moves about 0.083
	/// units a frame, so anchors 2 units apart take about 0.4 s.
	/// </summary>
	float steps = 5.0F;
	public GameObject soundtexture;
	public Texture off;
	public Texture on;



	/// <summary>
	/// Selected car, 1 to 4, matching anchors a1 to a4. It changes only when the camera arrives at
	/// an anchor, never at the click.
	/// </summary>
	public int car=1;
	/// <summary>
	/// Sets the race defaults of no preview and 5 AI cars before Start repeats them. carselected
	/// later overwrites these for the chosen race.
	/// </summary>
	void Awake()
	{
		Destroy (loadlevelstatic);
		Advertisement.Initialize("YOUR_GAME_ID", true);
		loadlevel.GetComponent<IRDSLevelLoadVariables>().initialPreviewOnRace = false;
		loadlevel.GetComponent<IRDSLevelLoadVariables>().numberOfAiCars = 5;
	}
	void Start () {
		loadlevel.GetComponent<IRDSLevelLoadVariables>().initialPreviewOnRace = false;
		loadlevel.GetComponent<IRDSLevelLoadVariables>().numberOfAiCars = 5;
		okcar2 = true;
		circuitbool = false;
		sprintbool = false;
		checkpointsbool = false;
		t1 = false;
		t2 = false;
		t3 = false;
		StartCoroutine(ShowAdWhenReady());
		// Anchors are found by the object names "1" to "4". GameObject.Find returns only active
		// objects, so these must be active in the scene when Start runs.
		a1 = GameObject.Find ("1");
		a2 = GameObject.Find ("2");
		a3 = GameObject.Find ("3");
		a4 = GameObject.Find ("4");
		// PlayerPrefs.GetString returns an empty string when no name was saved, so the first run
		// shows the name panel. Later runs go straight to the main menu, disable FM on the
		// IRDSManager and show the banner.
		uname = PlayerPrefs.GetString("username");
		if (uname == string.Empty) {
			Debug.Log ("going");
			username.GetComponent<TweenAlpha>().PlayForward();
			username.GetComponent<TweenAlpha>().GetComponent<UITweener>().delay = 0.0f;
			mainmenu.GetComponent<TweenAlpha>().GetComponent<UITweener>().delay = 0.0f;
		} else {
			Debug.Log ("notgoing");
			username.GetComponent<TweenAlpha>().PlayReverse();
			mainmenu.GetComponent<TweenAlpha>().PlayForward();
			FindObjectOfType<IRDSManager>().FM.enabled = false;
			uname = PlayerPrefs.GetString("username");
			AdsManager.ShowBanner();
		}
		circuitbool = false;
		sprintbool = false;
		checkpointsbool = false;
	}

	/// <summary>
	/// Polls once per frame until an ad is ready, then shows it once for each Start.
	/// </summary>
	IEnumerator ShowAdWhenReady() {
		
		while (!Advertisement.IsReady()) {
			yield return null;
		}   
		
		Advertisement.Show();


	}



	void Update (){
		// The left arrow is hidden on car 1 and the right arrow on car 4, so the user can't scroll
		// past the ends.
		if (car == 1) {
			locked.GetComponent<UILabel> ().enabled = false;
			cleft.SetActive (false);
		} else if (car == 2 || car == 3 || car == 4) {
			cleft.SetActive (true);
		}

		if (car == 4) {
			cright.SetActive (false);
		} else if (car == 1 || car == 2 || car == 3) {
			cright.SetActive (true);
		}


		// The three checks run in order, and a later one can override an earlier one. Example with
		// car 3, okcar2 true and okcar3 false: the first check hides the label, the second shows
		// it, the third leaves it shown.
		if (car == 2 && !okcar2) {
			locked.GetComponent<UILabel> ().enabled = true;
		} else if (okcar2) {
			locked.GetComponent<UILabel> ().enabled = false;
		}
		if (car == 3 && !okcar3) {
			locked.GetComponent<UILabel> ().enabled = true;
		} else if (okcar3) {
			locked.GetComponent<UILabel> ().enabled = false;
		}
		if (car == 4 && !okcar4) {
			locked.GetComponent<UILabel> ().enabled = true;
		} else if (okcar4) {
			locked.GetComponent<UILabel> ().enabled = false;
		}
		if (soundbool) {
			soundtexture.GetComponent<UITexture> ().mainTexture = on;
			AudioListener.volume = 1;
		}
		if (!soundbool) {
			AudioListener.volume = 0;
			soundtexture.GetComponent<UITexture> ().mainTexture = off;
		}


		// Slides the camera toward the anchor after the current car. MoveTowards lands exactly on
		// the target once within one step, which lets the equality checks below detect arrival.
		if (next) {
			if(car == 1)
			{
				camera.transform.position = Vector3.MoveTowards(camera.transform.position, a2.transform.position, steps * Time.deltaTime);
			}
			if(car == 2)
			{
				camera.transform.position = Vector3.MoveTowards(camera.transform.position, a3.transform.position, steps * Time.deltaTime);
			}
			if(car == 3)
			{
				camera.transform.position = Vector3.MoveTowards(camera.transform.position, a4.transform.position, steps * Time.deltaTime);
			}

			// car is updated only here, after the move, so the next frame picks the branch for the
			// new car. On car 4 no move runs, and the a4 check clears next in the same frame.
			if(camera.transform.position == a2.transform.position)
			{
				next =false;
				car = 2;
			}
		    if(camera.transform.position == a3.transform.position)
			{
				next =false;
				car = 3; 
			}
		    if(camera.transform.position == a4.transform.position)
			{
				next =false;
				car = 4;
			}
		}
		// Mirror of the forward slide. On car 1 no move runs, and the a1 check clears prev at
		// once.
		if (prev) {
			if(car == 4)
			{
				camera.transform.position = Vector3.MoveTowards(camera.transform.position, a3.transform.position, steps * Time.deltaTime);
			}
			if(car == 3)
			{
				camera.transform.position = Vector3.MoveTowards(camera.transform.position, a2.transform.position, steps * Time.deltaTime);
			}
			if(car == 2)
			{
				camera.transform.position = Vector3.MoveTowards(camera.transform.position, a1.transform.position, steps * Time.deltaTime);
			}

			if(camera.transform.position == a3.transform.position)
			{
				prev=false;
				car = 3;
			}
			if(camera.transform.position == a2.transform.position)
			{
				prev =false;
				car = 2;
			}
			if(camera.transform.position == a1.transform.position)
			{
				prev =false;
				car = 1;
			}
		}
		// ingamemenu.back is a static flag set outside this class. Mobile controls are hidden once
		// and the flag is cleared so it won't repeat.
		if (ingamemenu.back) {
			GameObject.Find ("MobileControls").SetActive(false);
			ingamemenu.back = false;
		}



		// The preview camera is on only while the car panel is fully visible, alpha exactly 1. It
		// stays off for the whole fade in and fade out.
		if (carselectionpanel.GetComponent<UIPanel> ().alpha == 1) {
			camera.SetActive (true);
		}
		else{
			camera.SetActive (false);
		}


		if(loadlevelstatic == null){
			loadlevelstatic = loadlevel;
		}

		// Escape is also what Unity reports for the Android back button.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			backbuttonpressed();
		}

	}





	/// <summary>
	/// Opens the developer's store page in the system browser.
	/// </summary>
	public void more()
	{

		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Studio");
	}


	/// <summary>
	/// Saves the typed name to PlayerPrefs, so the next Start skips the name panel.
	/// </summary>
	public void startmainmenu()
	{
		mainmenubool = true;
		username.GetComponent<TweenAlpha>().PlayReverse();
		mainmenu.GetComponent<TweenAlpha>().PlayForward();
		uname =unlabel.GetComponent<UIInput> ().value.ToString ();
		PlayerPrefs.SetString("username", uname);

	}
	public void restart()
	{
		Application.LoadLevel ("Monza Track");
	}

	/// <summary>
	/// Delay 0 makes the main menu start fading out at once instead of after its tween's set delay.
	/// </summary>
	public void play()
	{
		mainmenu.GetComponent<TweenAlpha>().GetComponent<UITweener>().delay = 0;
		mainmenu.GetComponent<TweenAlpha>().PlayReverse();
		modeselection.GetComponent<TweenAlpha>().PlayForward();
	}
	/// <summary>
	/// Each mode clears the other mode flags, so a mode chosen after going back replaces the
	/// earlier one.
	/// </summary>
	public void circuit()
	{
		modeselection.GetComponent<TweenAlpha>().PlayReverse();
		trackselection.GetComponent<TweenAlpha>().PlayForward();
		circuitbool = true;
		sprintbool = false;
		checkpointsbool = false;

	}
	public void sprint()
	{
		modeselection.GetComponent<TweenAlpha>().PlayReverse();
		trackselection.GetComponent<TweenAlpha>().PlayForward();
		sprintbool = true;
		circuitbool = false;
		checkpointsbool = false;
	}
	public void checkpoints()
	{
		modeselection.GetComponent<TweenAlpha>().PlayReverse();
		trackselection.GetComponent<TweenAlpha>().PlayForward();
		checkpointsbool = true;
		circuitbool = false;
		sprintbool = false;
	}
	/// <summary>
	/// Hides the main menu and shows the quit panel. confirm exits the app, and quitcanlce reverses
	/// both fades.
	/// </summary>
	public void quit()
	{
		mainmenu.GetComponent<TweenAlpha>().GetComponent<UITweener>().delay = 0;
		mainmenu.GetComponent<TweenAlpha>().PlayReverse();
		Debug.Log ("" + uname);
		quitmenubool = true;
		mainmenubool = false;
		quitpanel.GetComponent<TweenAlpha>().PlayForward();
	}
	public void confirm()
	{
		Application.Quit ();
	}
	public void quitcanlce()
	{
		quitmenubool = false;
		mainmenubool = true;
		quitpanel.GetComponent<TweenAlpha>().PlayReverse();
		mainmenu.GetComponent<TweenAlpha>().PlayForward();
	}
	/// <summary>
	/// Same hand-off as play, but to the settings panel. backmenu or backbuttonpressed undoes it.
	/// </summary>
	public void setting()
	{
    	settingbool = true;
		mainmenu.GetComponent<TweenAlpha>().GetComponent<UITweener>().delay = 0;
		mainmenu.GetComponent<TweenAlpha>().PlayReverse();
		settingpanel.GetComponent<TweenAlpha>().PlayForward();

	}
	/// <summary>
	/// Each track clears the other track flags, so carselected runs only the chosen track's block.
	/// </summary>
	public void track1()
	{
		trackselection.GetComponent<TweenAlpha>().PlayReverse();
		carselectionpanel.GetComponent<TweenAlpha>().PlayForward();
		t1 = true;
		t2 = false;
		t3 = false;
	}
	public void track2()
	{
		trackselection.GetComponent<TweenAlpha>().PlayReverse();
		carselectionpanel.GetComponent<TweenAlpha>().PlayForward();
		t2 = true;
		t1 = false;
		t3 = false;
	}
	public void track3()
	{
		trackselection.GetComponent<TweenAlpha>().PlayReverse();
		carselectionpanel.GetComponent<TweenAlpha>().PlayForward();
		t3 = true;
		t1 = false;
		t2 = false;
	}


 /// <summary>
 /// Does nothing while the lock label is shown. For the selected track it sets laps to 2 for
 /// circuit and 1 otherwise. It sets 2 AI cars, or 0 for checkpoints, maps car 1–4 to a prefab name
 /// and loads that track's scene. Example, checkpoints with car 3 on track 1: laps 1, AI cars stay
 /// at 5 until the final step sets 0, selectedCar "Honda NSX". A car value outside 1–4 leaves
 /// selectedCar unchanged.
 /// </summary>
 public void carselected()
	{
		if (t1 && !locked.GetComponent<UILabel> ().enabled) {
			if(circuitbool)
			{
				loadlevel.GetComponent<IRDSLevelLoadVariables>().laps = 2;
			}
			else if(sprintbool || checkpointsbool)
			{
				loadlevel.GetComponent<IRDSLevelLoadVariables>().laps = 1;
			}

			if(!checkpointsbool)
			{
				loadlevel.GetComponent<IRDSLevelLoadVariables>().numberOfAiCars = 2;
			}

			if(car == 1)
			{
				loadlevel.GetComponent<IRDSLevelLoadVariables>().selectedCar = "RabelPrefab";
			}
			if(car == 2)
			{
				loadlevel.GetComponent<IRDSLevelLoadVariables>().selectedCar = "Celica GT4";
			}
			if(car == 3)
			{
				loadlevel.GetComponent<IRDSLevelLoadVariables>().selectedCar = "Honda NSX";
			}
			if(car == 4)
			{
				loadlevel.GetComponent<IRDSLevelLoadVariables>().selectedCar = "Nissan R34";
			}
			carselectionpanel.GetComponent<TweenAlpha>().PlayReverse();
			loadingscrn.GetComponent<TweenAlpha>().PlayForward();
			Application.LoadLevel ("Monza Track");
			AdsManager.HideBanner();
			 loadlevel.GetComponent<IRDSLevelLoadVariables>().enableDAC = true;
			loadlevel.GetComponent<IRDSLevelLoadVariables>().initialPreviewOnRace = true;
			loadlevel.GetComponent<IRDSLevelLoadVariables>().disableRacingLine = true;
			loadlevel.GetComponent<IRDSLevelLoadVariables>().AIcarDemo = false;

			loadlevel.GetComponent<IRDSLevelLoadVariables>().playerName = uname.ToString();
			trackslectionbool = false;
			if(checkpointsbool)
			{
				loadlevel.GetComponent<IRDSLevelLoadVariables>().numberOfAiCars = 0;
			}

		}
		// Same settings as the track 1 block, but loads the "Tutorial Track" scene.
		if (t2 && !locked.GetComponent<UILabel> ().enabled) {
			carselectionpanel.GetComponent<TweenAlpha>().PlayReverse();
			loadingscrn.GetComponent<TweenAlpha>().PlayForward();
			Application.LoadLevel ("Tutorial Track");
			if(circuitbool)
			{
				loadlevel.GetComponent<IRDSLevelLoadVariables>().laps = 2;
			}
			else if(sprintbool || checkpointsbool)
			{
				loadlevel.GetComponent<IRDSLevelLoadVariables>().laps = 1;
			}
			trackslectionbool = false;

			if(!checkpointsbool)
			{
				loadlevel.GetComponent<IRDSLevelLoadVariables>().numberOfAiCars = 2;
			}
			if(car == 1)
			{
				loadlevel.GetComponent<IRDSLevelLoadVariables>().selectedCar = "RabelPrefab";
			}
			if(car == 2)
			{
				loadlevel.GetComponent<IRDSLevelLoadVariables>().selectedCar = "Celica GT4";
			}
			if(car == 3)
			{
				loadlevel.GetComponent<IRDSLevelLoadVariables>().selectedCar = "Honda NSX";
			}
			if(car == 4)
			{
				loadlevel.GetComponent<IRDSLevelLoadVariables>().selectedCar = "Nissan R34";
			}
			loadlevel.GetComponent<IRDSLevelLoadVariables>().enableDAC = true;
			AdsManager.HideBanner();
			loadlevel.GetComponent<IRDSLevelLoadVariables>().initialPreviewOnRace = true;
			loadlevel.GetComponent<IRDSLevelLoadVariables>().disableRacingLine = true;
			loadlevel.GetComponent<IRDSLevelLoadVariables>().AIcarDemo = false;
			loadlevel.GetComponent<IRDSLevelLoadVariables>().playerName = uname;
			if(checkpointsbool)
			{
				loadlevel.GetComponent<IRDSLevelLoadVariables>().numberOfAiCars = 0;
			}


		}
		// Same settings again, but loads the "Offroadtrack" scene.
		if (t3 && !locked.GetComponent<UILabel> ().enabled) {
			carselectionpanel.GetComponent<TweenAlpha>().PlayReverse();
			loadingscrn.GetComponent<TweenAlpha>().PlayForward();
			Application.LoadLevel ("Offroadtrack");
			trackslectionbool = false;
			if(circuitbool)
			{
				loadlevel.GetComponent<IRDSLevelLoadVariables>().laps = 2;
			}
			else if(sprintbool || checkpointsbool)
			{
				loadlevel.GetComponent<IRDSLevelLoadVariables>().laps = 1;
			}

			if(!checkpointsbool)
			{
				loadlevel.GetComponent<IRDSLevelLoadVariables>().numberOfAiCars = 2;
			}
			if(car == 1)
			{
				loadlevel.GetComponent<IRDSLevelLoadVariables>().selectedCar = "RabelPrefab";
			}
			if(car == 2)
			{
				loadlevel.GetComponent<IRDSLevelLoadVariables>().selectedCar = "Celica GT4";
			}
			if(car == 3)
			{
				loadlevel.GetComponent<IRDSLevelLoadVariables>().selectedCar = "Honda NSX";
			}
			if(car == 4)
			{
				loadlevel.GetComponent<IRDSLevelLoadVariables>().selectedCar = "Nissan R34";
			}
			loadlevel.GetComponent<IRDSLevelLoadVariables>().enableDAC = true;
			AdsManager.HideBanner();
			loadlevel.GetComponent<IRDSLevelLoadVariables>().initialPreviewOnRace = true;
			loadlevel.GetComponent<IRDSLevelLoadVariables>().disableRacingLine = true;
			loadlevel.GetComponent<IRDSLevelLoadVariables>().AIcarDemo = false;
			loadlevel.GetComponent<IRDSLevelLoadVariables>().playerName = uname;
			if(checkpointsbool)
			{
				loadlevel.GetComponent<IRDSLevelLoadVariables>().numberOfAiCars = 0;
			}


		}

	}
	/// <summary>
	/// A click counts only while the camera sits exactly on an anchor, so clicks during a slide are
	/// ignored.
	/// </summary>
	public void nextcar()
	{
		if (camera.transform.position == a1.transform.position || camera.transform.position == a2.transform.position || camera.transform.position == a3.transform.position || camera.transform.position == a4.transform.position) {
			next = true;		
		}
	}
	public void previouscar()
	{
		if (camera.transform.position == a1.transform.position || camera.transform.position == a2.transform.position || camera.transform.position == a3.transform.position || camera.transform.position == a4.transform.position) {
			prev = true;		
		}
	}
	public void donemoving()
	{
		done = true;
	}
	/// <summary>
	/// Steps back one menu level from whichever panel is fully visible, judged by its alpha when
	/// the call happens. Each panel check stands alone, so only panels at alpha 1 respond.
	/// </summary>
	public void backmenu()
	{
		if (modeselection.GetComponent<UIPanel> ().alpha == 1) {
			modebool = false;
			mainmenubool = true;
			mainmenu.GetComponent<TweenAlpha>().PlayForward();
			modeselection.GetComponent<TweenAlpha>().PlayReverse();
			
		}
		if (trackselection.GetComponent<UIPanel> ().alpha == 1) {
			trackslectionbool = false;
			modebool = true;
			trackselection.GetComponent<TweenAlpha>().PlayReverse();
			modeselection.GetComponent<TweenAlpha>().PlayForward();
			
		}
		if (settingpanel.GetComponent<UIPanel> ().alpha == 1) {
			settingbool = false;
			mainmenubool = true;
			settingpanel.GetComponent<TweenAlpha>().PlayReverse();
			mainmenu.GetComponent<TweenAlpha>().PlayForward();
			
		}
		if (carselectionpanel.GetComponent<UIPanel> ().alpha == 1) {
			carselectionbool = false;
			trackslectionbool = true;
			trackselection.GetComponent<TweenAlpha>().PlayForward();
			carselectionpanel.GetComponent<TweenAlpha>().PlayReverse();
			
		}
	}
	/// <summary>
	/// Adds two cases to backmenu's steps: from the main menu it opens the quit panel and plays its
	/// button tweens, and from the quit panel it cancels. The main menu check runs first, and the
	/// quit panel check reads its alpha right after quit has only started that panel's fade.
	/// </summary>
	public void backbuttonpressed()
	{
		if (mainmenu.GetComponent<UIPanel> ().alpha == 1) {
			quit();
			mainmenu.transform.FindChild ("Quit").gameObject.GetComponent<TweenRotation>().PlayForward();
			quitpanel.transform.FindChild("Confirm").gameObject.GetComponent<TweenScale>().PlayForward();
			quitpanel.transform.FindChild("Cancle").gameObject.GetComponent<TweenScale>().PlayForward();
		}
		if (quitpanel.GetComponent<UIPanel> ().alpha == 1) {
			quitcanlce();
			quitpanel.transform.FindChild("Confirm").gameObject.GetComponent<TweenScale>().PlayReverse();
			quitpanel.transform.FindChild("Cancle").gameObject.GetComponent<TweenScale>().PlayReverse();
			
		}
		if (modeselection.GetComponent<UIPanel> ().alpha == 1) {
			modebool = false;
			mainmenubool = true;
			mainmenu.GetComponent<TweenAlpha>().PlayForward();
			modeselection.GetComponent<TweenAlpha>().PlayReverse();
			
		}
		if (trackselection.GetComponent<UIPanel> ().alpha == 1) {
			trackslectionbool = false;
			modebool = true;
			trackselection.GetComponent<TweenAlpha>().PlayReverse();
			modeselection.GetComponent<TweenAlpha>().PlayForward();
			
		}
		if (settingpanel.GetComponent<UIPanel> ().alpha == 1) {
			settingbool = false;
			mainmenubool = true;
			settingpanel.GetComponent<TweenAlpha>().PlayReverse();
			mainmenu.GetComponent<TweenAlpha>().PlayForward();
			
		}
		if (carselectionpanel.GetComponent<UIPanel> ().alpha == 1) {
			carselectionbool = false;
			trackslectionbool = true;
			trackselection.GetComponent<TweenAlpha>().PlayForward();
			carselectionpanel.GetComponent<TweenAlpha>().PlayReverse();
			
		}

	}
	/// <summary>
	/// Only flips the flag. Update applies the new volume and icon on the next frame.
	/// </summary>
	public void soundonoff()
	{
		if (!soundbool) {
			soundbool=true;

		} 
		else if (soundbool) {
			soundbool = false;
		}
	}


}
