// Plain stand-in for the IRDS racing system, not the system itself: the fields and calls that the
// menus use, with the race's state kept for the host to set and show.
using UnityEngine;

public class IRDSLevelLoadVariables : MonoBehaviour
{
	public bool initialPreviewOnRace, enableDAC, disableRacingLine, AIcarDemo;
	public int numberOfAiCars, laps;
	public string selectedCar, playerName;
}

public class IRDSManager : MonoBehaviour
{
	public Behaviour FM = new Behaviour();
	public Laps FL = new Laps();
	public RaceGUI FK = new RaceGUI();

	public class Laps
	{
		public bool lapActive = true, endRace;
		public void SetLapActive(bool active) { lapActive = active; }
		public bool GetCurrentCarEndRace() { return endRace; }
	}

	public class RaceGUI
	{
		public bool active = true;
		public void deactivateGUI() { active = false; }
	}
}

public class IRDSNavigateTWaypoints : MonoBehaviour
{
	public int lastWaypointsForSpeed;
}

public class IRDSCarCamera : MonoBehaviour
{
	public int view;
	public bool roadCamera;

	public void changeView() { view++; }
	public void ActivateRoadCamera() { roadCamera = true; }
	public void DeactivateRoadCamera() { roadCamera = false; }
}

public class IRDSCarGUI : MonoBehaviour { }
