/*
 * Drives the race-scene HUD and menus each frame from static mode flags in General (circuit,
 * sprint, checkpoints) and track flags (t1 to t3). Update turns the player car's waypoint index
 * into a progress percentage, runs the checkpoint countdown, and shows the end or game-over
 * screens. It also uses the countdown text on irdscam to hide controls during the preview, show
 * them at "3" and start the clock at "Race!". The pause, resume, restart, mainmenu and camchange
 * handlers change Time.timeScale and the shared helperclass.timestart and
 * checkpoints.checkpointtime.
 */
using UnityEngine;
using AnimationOrTween;



public class ingamemenu : MonoBehaviour 
{
	public GameObject irdsmanager;
	public GameObject irdsstaticticsgui;
	public GameObject pausemenu;
	public GameObject pausebutton;
	public GameObject camchangebutton;
	public GameObject levelload;
	public GameObject cam;
	public GameObject irdscam;
	public GameObject mobilecontrols;
	public GameObject topbar;
	/// <summary>
	/// Reset to false in Start and set true by mainmenu; being static, it keeps its value across
	/// scene loads.
	/// </summary>
	public static bool back;
	public int x;
	/// <summary>
	/// Seconds since the race end was first seen, used to delay the interstitial.
	/// </summary>
	private float time;

	public GameObject panelright;
	public GameObject panelleft;

	public GameObject endmenu;
	
	public GameObject playercar;
	
	public GameObject percntlabel;
	public GameObject timelabel;

	public GameObject gameoverpanel;
	public string percentage;

	/// <summary>
	/// Stays true until the preview hiding has run once; the "3" countdown step only acts after
	/// that.
	/// </summary>
	public bool once = true;

	/// <summary>
	/// Lets the end-of-race interstitial show once; restart and mainmenu set it back to true.
	/// </summary>
	public bool toggle = true;

	void Start()
	{
		if (General.circuitbool)
		{
			percntlabel.transform.parent.gameObject.SetActive(false);
		}
		
		if (!General.checkpointsbool)
		{
			timelabel.transform.parent.gameObject.SetActive(false);
		}


		back = false;
		time = 0;
		// Update relies on both lookups, so a scene without a manager or a "Player" object fails
		// here.
		irdsmanager = FindObjectOfType<IRDSManager>().gameObject;
		playercar = GameObject.FindGameObjectWithTag("Player");
		helperclass.playercar = playercar;

		AdsManager.HideBanner ();
	}

	/// <summary>
	/// Counts camchange presses from 0 to 7 and then wraps back to 0.
	/// </summary>
	private int camstep = 0;

	void Update()
	{
		if (General.t1) 
		{
			// Shifts the waypoint index so the count starts at waypoint 201, e.g. 301 gives
			// (301-201)/10 = 10 and 100 gives (100+799)/10, about 90.
			if( playercar.GetComponent<IRDSNavigateTWaypoints>().lastWaypointsForSpeed> 201)
			percentage = ((playercar.GetComponent<IRDSNavigateTWaypoints>().lastWaypointsForSpeed - 201)/10).ToString();
			
			if(playercar.GetComponent<IRDSNavigateTWaypoints>().lastWaypointsForSpeed <= 201 )
			percentage = ((playercar.GetComponent<IRDSNavigateTWaypoints>().lastWaypointsForSpeed +799 )/10).ToString();
			
			percntlabel.GetComponent<UILabel>().text = percentage + "%";
			
			// Shows the countdown with the fraction cut off, e.g. 12.8 shows as 12.
			timelabel.GetComponent<UILabel>().text = ((int)checkpoints.checkpointtime).ToString();
		}

		if (General.t2) 
		{
			// Tracks t2 and t3 use waypoint 197 as the starting point instead of 201.
			if( playercar.GetComponent<IRDSNavigateTWaypoints>().lastWaypointsForSpeed> 197)
				percentage = ((playercar.GetComponent<IRDSNavigateTWaypoints>().lastWaypointsForSpeed - 197)/10).ToString();
			
			if(playercar.GetComponent<IRDSNavigateTWaypoints>().lastWaypointsForSpeed <= 197 )
				percentage = ((playercar.GetComponent<IRDSNavigateTWaypoints>().lastWaypointsForSpeed +799 )/10).ToString();
			
			percntlabel.GetComponent<UILabel>().text = percentage + "%";

			timelabel.GetComponent<UILabel>().text = ((int)checkpoints.checkpointtime).ToString();
		}

		if (General.t3) 
		{
			if( playercar.GetComponent<IRDSNavigateTWaypoints>().lastWaypointsForSpeed> 197)
				percentage = ((playercar.GetComponent<IRDSNavigateTWaypoints>().lastWaypointsForSpeed - 197)/10).ToString();
			
			if(playercar.GetComponent<IRDSNavigateTWaypoints>().lastWaypointsForSpeed <= 197 )
				percentage = ((playercar.GetComponent<IRDSNavigateTWaypoints>().lastWaypointsForSpeed +799 )/10).ToString();
			
			percntlabel.GetComponent<UILabel>().text = percentage + "%";

			timelabel.GetComponent<UILabel>().text = ((int)checkpoints.checkpointtime).ToString();
		}



		if (General.checkpointsbool) 
		{
			irdsstaticticsgui.SetActive(false);

		}

		if (General.sprintbool) 
		{
			// Runs every frame in sprint mode, keeping lap counting off and the percentage label
			// visible.
			irdsmanager.GetComponent<IRDSManager>().FL.SetLapActive(false);
			percntlabel.transform.parent.gameObject.SetActive(true);
		}

		// Looked up only once, then reused; this throws if no car camera exists.
		if (cam == null) 
		{
			cam = FindObjectOfType<IRDSCarCamera>().gameObject;
		}

		// While the race has ended this runs every frame, hiding the HUD again each time; after
		// more than one second the interstitial shows once.
		if (irdsmanager.GetComponent<IRDSManager>().FL.GetCurrentCarEndRace()) 
		{
			endmenu.SetActive(true);
			time += Time.deltaTime;
			percntlabel.transform.parent.gameObject.SetActive(false);
			pausemenu.SetActive(false);
			camchangebutton.SetActive(false);
			pausebutton.SetActive(false);
			mobilecontrols.SetActive(false);
			topbar.SetActive(false);
			irdsstaticticsgui.SetActive(false);
			AdsManager.ShowBanner ();
			irdsmanager.GetComponent<IRDSManager>().FK.deactivateGUI();
			cam.GetComponent<IRDSCarGUI>().enabled = false;
			cam.GetComponent<IRDSCarCamera>().ActivateRoadCamera();
			if (time > 1 && toggle) 
			{
				AdsManager.ShowAdmobInterstitial ();
				toggle = false;
			}
		}
		else
			endmenu.SetActive(false);

		if (General.checkpointsbool) 
		{
			if (helperclass.timestart) 
			{
				// A frame can overshoot slightly below zero, which still truncates to 0.
				if (checkpoints.checkpointtime > 0)
					checkpoints.checkpointtime -= Time.deltaTime;
			}

			// Truncation makes anything under 1 second count as 0. The clock is 0 until the
			// countdown first sets it, so game over waits until the clock has been running.
			if (helperclass.timestart && (int)checkpoints.checkpointtime == 0) 
			{
				gameoverpanel.GetComponent<TweenAlpha>().PlayForward();
				percntlabel.transform.parent.gameObject.SetActive(false);
				pausemenu.SetActive(false);
				camchangebutton.SetActive(false);
				pausebutton.SetActive(false);
				mobilecontrols.SetActive(false);
				topbar.SetActive(false);
				irdsstaticticsgui.SetActive(false);
				cam.GetComponent<IRDSCarGUI>().enabled = false;
				irdsmanager.GetComponent<IRDSManager>().FK.deactivateGUI();
				
				panelright.SetActive(false);
				
				Debug.Log( " "+checkpoints.checkpointtime );
				
				// Freezing time also stops the countdown, since the decrement uses scaled
				// deltaTime; restart and mainmenu set the scale back to 1.
				Time.timeScale = 0f;

				AdsManager.ShowBanner ();

			}
			else
				gameoverpanel.GetComponent<TweenAlpha>().PlayReverse();
			
		}



		// The sound setting is applied to the global volume every frame.
		if (General.soundbool)
		{
			AudioListener.volume = 1f;
		}
		else if (!General.soundbool)
		{
			AudioListener.volume = 0f;
		}

		// GameObject.Find only finds active objects, so this fails once the controls are inactive.
		if (mobilecontrols == null) 
		{
			mobilecontrols = GameObject.Find("MobileControls");
		}

		// Runs once, during the preview, and clears once so the "3" step can show the HUD again
		// later.
		if (levelload.GetComponent<IRDSLevelLoadVariables>().initialPreviewOnRace && once && mobilecontrols != null) 
		{
			mobilecontrols.SetActive(false);
			once = false;
			panelleft.SetActive(false);
			timelabel.transform.parent.gameObject.SetActive(false);
			percntlabel.transform.parent.gameObject.SetActive(false);
			panelright.SetActive(false);

		}

		// Runs every frame while the text reads "3", so the clock stays at 50 seconds (t1, t2) or
		// 40 seconds (t3) until the text changes.
		if (irdscam.GetComponent<GUIText>().text == "3" && !once) 
		{
			if(!General.circuitbool)
				percntlabel.transform.parent.gameObject.SetActive(true);
			mobilecontrols.SetActive(true);
			if(General.checkpointsbool)
				timelabel.transform.parent.gameObject.SetActive(true);
			panelleft.SetActive(true);
			panelright.SetActive(true);

			if (General.t1)
				checkpoints.checkpointtime = 50;

			if (General.t2)
				checkpoints.checkpointtime = 50;

			if (General.t3)
				checkpoints.checkpointtime = 40;
		}


		// The clock runs only while the text is exactly "Race!"; this overrides whatever pause or
		// resume set.
		if (irdscam.GetComponent<GUIText>().text == "Race!" && General.checkpointsbool) 
		{
			helperclass.timestart = true;
		} 
		else
			helperclass.timestart = false;


	}
	/// <summary>
	/// Stops the clock and time, shows the ads, and fades in the pause menu.
	/// </summary>
	public void pause()
	{
		helperclass.timestart = false;
		AdsManager.ShowBanner ();
		Time.timeScale = 0f;
		AdsManager.ShowHeyzapInterstitial ();
		pausemenu.GetComponent<TweenAlpha>().PlayForward();
		pausebutton.SetActive(false);
		camchangebutton.SetActive(false);	
	}
	
	/// <summary>
	/// Resets the clock for the current track and destroys the level-load object before the scene
	/// reloads.
	/// </summary>
	public void restart()
	{
		helperclass.timestart = false;

		if (General.t1)
			checkpoints.checkpointtime = 50;

		if (General.t2)
			checkpoints.checkpointtime = 50;

		if (General.t3)
			checkpoints.checkpointtime = 40;
		AdsManager.HideBanner ();
		toggle = true;
		Time.timeScale = 1f;
		Destroy(levelload);
		Application.LoadLevel (Application.loadedLevel);
	}
	
	/// <summary>
	/// The clock restarts only if the race is already in its "Race!" state.
	/// </summary>
	public void resume()
	{
		if (irdscam.GetComponent<GUIText>().text == "Race!") 
		{
			helperclass.timestart = true;
		}
		AdsManager.HideBanner ();
		Time.timeScale = 1f;
		pausemenu.GetComponent<TweenAlpha>().PlayReverse();
		pausebutton.SetActive(true);
		camchangebutton.SetActive(true);	
	}
	
	/// <summary>
	/// Clears all mode flags so the menu scene starts with no mode selected.
	/// </summary>
	public void mainmenu()
	{

		General.checkpointsbool = false;
		General.sprintbool = false;
		General.circuitbool = false;
		helperclass.timestart = false;
		toggle = true;
		Time.timeScale = 1f;
		Application.LoadLevel ("Menuandselection");
		back = true;

	}
	
	/// <summary>
	/// Presses 1 to 5 cycle the car views, press 6 switches to the road camera, and press 7 leaves
	/// it and starts over.
	/// </summary>
	public void camchange()
	{
		camstep++;
		if (camstep < 6)
		{
			cam.GetComponent<IRDSCarCamera>().changeView();
		}
		if (camstep == 6)
		{
			cam.GetComponent<IRDSCarCamera>().ActivateRoadCamera();
		}
		if (camstep == 7)
		{
			cam.GetComponent<IRDSCarCamera>().DeactivateRoadCamera();
			camstep = 0;
		}
	}
	
}
