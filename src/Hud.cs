/*
 * Draws the flight HUD from OnGUI on repaint events. For each target in GameMode.Targets it draws
 * a bracket colored by friend or foe and by lock progress. Until the local ship's landing is
 * complete, it also draws markers for every mothership, its enabled turrets and its landing path.
 * Screen positions come from ProjectOn2D, which turns world positions into GUI coordinates with y
 * pointing down and returns a zero vector for points the main camera cannot see in front, so
 * callers skip any result whose z is not positive. Colors go through SetColor, which swaps in a
 * flashing red while _damagedStatus is set. The static DrawLine overloads all end in one that
 * draws a rotated, stretched 1x1 texture.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

[AddComponentMenu("Black Bird/GUI/Falcon HUD")]
public class Hud : MonoBehaviour
{
    /// <summary>
    /// Markers are picked by index: 0 turrets, 1 motherships, 2 landing waypoints and the path end,
    /// 3 the path end during landing, 4 the landing zone start. The list needs an entry at every
    /// index the active branch reaches.
    /// </summary>
    public List<UIMark> UIMarkList;
    /// <summary>
    /// Set in Awake, so it points at the most recently awakened Hud.
    /// </summary>
    public static Hud instance;

    /// <summary>
    /// The local player's ship; OnGUI draws nothing while this is null or the ship reports death.
    /// </summary>
    public VehShip Vehicle;
    public GameObject ShipGUIRoot;
    public GameObject ShipUIRoot;
    /// <summary>
    /// Base color for mothership, turret and landing markers and for the landing path lines; its
    /// alpha is dropped where it is turned into a Vector3.
    /// </summary>
    public Color defColor;
    private float _hitLightning;

    public GameObject KilledByPanel;
    public GameObject BackOrDiePanel;

    public Transform _target;
    public int curCentral;
    public Texture mouseElement;
    public Texture curTargetElement;
    public Texture secTargetElement;
    public Texture ActionButton;
    //weapon tracking info
    private bool alertBounce = false;

    private Vector2 _curTargetPosition;
    private Vector2[] _TargetPosition;
    private float _targetHLightning;
    public float _crosshairSpeed;
    private float _crosshairRef = 0;
    /// <summary>
    /// Master switch checked at the top of OnGUI; SetEnableDraw changes it.
    /// </summary>
    public bool _drawTrue = true;
    /// <summary>
    /// Starts true, so every SetColor call with red set flashes red until SetDamageStatus(false) is
    /// called.
    /// </summary>
    public bool _damagedStatus = true;
    public Vector2 _targetingPixelError;
    private Vector2 _targetPosition = Vector2.zero;

    public float _crosshailSmooth = 15f;
    /// <summary>
    /// Must already be a list before Start, because Start adds to it.
    /// </summary>
    public List<Mothership> theMothership;
    public float tx=0;
    public float ty=0;
    public float tz = 0f;
    /// <summary>
    /// Shared 1x1 texture stretched and tinted by GUI.color for every line; created on first
    /// DrawLine.
    /// </summary>
    public static Texture2D lineTex;

    private void Awake()
    {
        instance = this;
    }
    
    // Use this for initialization
    void Start()
    {
        // The query gets each tagged object's Mothership component and drops nulls, so a tagged
        // object without one is ignored; results are added to whatever the list already holds.
        GameObject[] findable = GameObject.FindGameObjectsWithTag("Mothership");
        foreach (Mothership item in from ship in findable
                                    select ship.GetComponent<Mothership>() into shipComp
                                    where shipComp != null
                                    select shipComp)
        {
            theMothership.Add(item);
        }
    }

    void FixedUpdate()
    {
    }
    private void ProjectionCrosshair()
    {
        if (Vehicle != null)
        {
            Vector2 targetPosition;
            var camera = Camera.main;
            if (camera != null)
            {
                var forwardDirection = camera.transform.InverseTransformPoint(Vehicle.Frontal.transform.position);
                if (forwardDirection.z > 0f)
                {
                    var cpos = camera.WorldToScreenPoint(Vehicle.Frontal.transform.position);
                    targetPosition = new Vector2((cpos.x - Screen.width / 2) + Vehicle._controlOrientX / 2, Screen.height - cpos.y - Screen.height / 2) + _targetingPixelError;
                }
            }
        }
    }
    private void ProjectionSpecCrosshair()
    {
        if (Vehicle != null)
        {
            Vector2 targetPosition;
            var camera = Camera.main;
            if (camera != null)
            {
                var forwardDirection = camera.transform.InverseTransformPoint(Vehicle.SpecFrontal.position);
                if (forwardDirection.z > 0f)
                {
                    var cpos = camera.WorldToScreenPoint(Vehicle.SpecFrontal.position);
                    targetPosition = new Vector2((cpos.x - Screen.width / 2) + Vehicle._controlOrientX / 2, Screen.height - cpos.y - Screen.height / 2) + _targetingPixelError;
                }
            }
        }
    }
    public void EnableSpecCrosshair(bool state)
    {
    }
    private void OnGUI()
    {
        // OnGUI runs for layout and input events too; drawing only on Repaint keeps markers from
        // being drawn once per event.
        if (Event.current.type != EventType.Repaint) return;
        if (!_drawTrue) return;
        if ((Vehicle != null) && (!Vehicle.Vehicle_GetDeathStatus()))
        {
            var gameMode = GameMode.instance;
            foreach (Targetable target in gameMode.Targets)
            {
                if (target != null)
                {
                    // A target counts as an enemy unless a team match or the ally flag below
                    // clears this.
                    bool isEnemy = true;

                    PhotonView phView = target.gameObject.GetPhotonView();

                    if (phView != null)
                    {
                        VehShip tVeh = phView.GetComponent<VehShip>();

                        if (tVeh != null)
                        {
                            // The local player's own ship gets no bracket.
                            if (tVeh._isGlobalPlayer) continue;

                            if (!tVeh.CanDrawHud()) continue;

                            if (tVeh != null)
                            {
                                // The owner's "team" custom property decides friend or foe; while it
                                // is not set the target stays an enemy.
                                PhotonPlayer ofline = PhotonPlayer.Find(phView.ownerId);                                

                                if (ofline != null)
                                {
                                    if (Vehicle != null)
                                    {
                                        if (Vehicle.Pilot != null)
                                        {
                                            if ((ofline != null) && ((ofline.customProperties["team"] as int?) == Vehicle.Pilot.Plyer_GetTeam()))
                                            {
                                                isEnemy = false;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // With no Photon owner found, the two pilots' teams are
                                    // compared directly; if either ship has no pilot, the target
                                    // stays an enemy.
                                    if (tVeh.Pilot != null && Vehicle.Pilot != null && tVeh.Pilot.Plyer_GetTeam() == Vehicle.Pilot.Plyer_GetTeam())
                                    {
                                        isEnemy = false;
                                    }
                                }
                            }
                        }
                    }

                    // The ally flag wins over every team check above.
                    if (target._isAllyForLocalPlayer)
                    {
                        isEnemy = false;
                    }

                    // Without a main camera the position stays zero, so z fails the 0.1 test below
                    // and the target is skipped.
                    var MainCamPos = Vector3.zero;
                    var mainCameraComponnet = Camera.main;
                    if (mainCameraComponnet != null)
                    {
                        MainCamPos = mainCameraComponnet.WorldToScreenPoint(target.transform.position);
                    }

                    // Screen space has its origin at the bottom left and GUI space at the top
                    // left, so y is flipped; z is the depth in front of the camera.
                    var w2sPoint = new Vector3(MainCamPos.x, Screen.height - MainCamPos.y, MainCamPos.z);
                    
                    if (w2sPoint.z > 0.1)
                    {
                        bool locked = false;
                        float lockedPC = 0f;
                        float targetHL = 0f;

                        // Finds this target among the ship's own tracked targets and stops at the
                        // first match. An untracked target keeps lockedPC and targetHL at 0 and is
                        // never shown as locked.
                        foreach (VehicelTargetibles item in Vehicle.VehicleTargets)
                        {
                            if (item.Target == target)
                            {
                                if (item.Locked)
                                {
                                    locked = true;
                                }

                                lockedPC = item.GetLockProcent();
                                targetHL = item.GetTargetHighlight();
                                break;
                            }
                        }

                        // While a lock is building, mouseElement slides from outside the target
                        // onto it along the line from screen centre through the target. On a
                        // 1920x1080 screen with the target at (1160, 540), cEVectro is (200, 0):
                        // at lockedPC 0.25 the element sits at x = 1160 + 200 * 0.75 = 1310, and
                        // at 1 it sits on the target.
                        if (isEnemy && lockedPC > 0 && !locked)
                        {
                            this.SetColor(1f, 0f, 0f,1f, true);
                            Vector2 cEVectro = new Vector2(w2sPoint.x - Screen.width / 2f, w2sPoint.y - Screen.height / 2f);
                            BB_GUI.instance.DrawElement(mouseElement, (int)(w2sPoint.x + cEVectro.x * (1f - lockedPC)), (int)(w2sPoint.y + cEVectro.y * (1f - lockedPC)), 1f);
                        }
                        if (isEnemy)
                        {
                            // Green and blue both follow targetHL, so 0 gives pure red and 1 gives
                            // white.
                            this.SetColor(1, targetHL, targetHL,1f, true);
                        }
                        else
                        {
                            this.SetColor(0, 1, 0, 1f, true);
                        }
                        // curTargetElement is drawn once the lock is complete; secTargetElement is
                        // drawn before that.
                        BB_GUI.instance.DrawElement(!locked ? secTargetElement : curTargetElement, (int)w2sPoint.x, (int)w2sPoint.y, 1f);
                    }
                }
            }

            // Mothership and landing markers stop once landing is complete.
            if ((theMothership.Count() > 0) && (!Vehicle.GetLandingComplete()))
            {
                foreach (Mothership mowni in theMothership)
                {
                    string name = mowni.GetMothrshipName();

                    Vector3 v = ProjectOn2D(mowni.transform);
                    // Passed with red set, so the damage flash can replace this color.
                    var clr = new Vector3(defColor.r,defColor.g,defColor.b);

                    this.SetColor(clr, 1f, true);

                    // Mothership and turret labels are hidden while a landing is in progress.
                    if (Vehicle.GetLandingProcess() == false)
                    {
                        if (v.z > 0)
                        {
                            // The label distance is the world distance truncated to whole units.
                            UIMarkList[1].DrawUIMark((int)v.x, (int)v.y, clr, (int)Vector3.Distance(mowni.transform.position, Vehicle.transform.position), name);
                        }

                        foreach (MothershipTurret item in mowni.GetWeapons())
                        {
                            Vector3 v1 = ProjectOn2D(item.TurretPlace.transform);
                            if (v1.z > 0)
                            {
                                // Disabled turrets get no marker; the check runs only for turrets
                                // in front of the camera.
                                if (!item.IsEnabled()) continue;
                                UIMarkList[0].DrawUIMark((int)v1.x, (int)v1.y, clr, (int)Vector3.Distance(item.TurretPlace.transform.position, Vehicle.transform.position), item.GetWeaponName());
                            }
                        }
                    }

                    System.Collections.Generic.List<Transform> wayList = mowni.LandingWay;

                    if (wayList.Count > 0)
                    {
                        // Landing guides show only when the mothership's landing spot is free or
                        // the ship parked there is ours.
                        if ((mowni.EmptyLanding() == true) || (mowni.GetParkingShip() == Vehicle))
                        {

                            if (!Vehicle.GetLandinBlock())
                            {
                                // Waypoints turn red when the ship is too fast: at speed 40 with
                                // an optimal landing speed of 30, wpc is red.
                                Color wpc = (Vehicle.GetSpeed() <= Vehicle.GetLandingSpeedOptimal()) ? defColor : Color.red; 

                                // In the landing stage, the mothership's own waypoint list is
                                // drawn as marks; otherwise LandingWay is drawn as a polyline.
                                if (mowni.GetLandingStage())
                                {
                                    foreach (Transform item in mowni.GetLandingWaypointList())
                                    {
                                        Vector3 ocoordPoint = ProjectOn2D(item);
                                        if (ocoordPoint.z <= 0) continue;
                                        UIMarkList[2].DrawUIMark((int)ocoordPoint.x, (int)ocoordPoint.y, new Vector3(wpc.r, wpc.g, wpc.b), (int)Vector3.Distance(item.position, Vehicle.transform.position), string.Empty);
                                    }
                                }
                                else
                                {
                                    // Each point i is joined to point i + 1, so the last point
                                    // starts no segment. A segment is dropped if either end is
                                    // null or behind the camera.
                                    for (int i = 0; i < mowni.LandingWay.Count; i++)
                                    {
                                        Transform item = mowni.LandingWay[i];
                                        Transform itemPlusOne = null;
                                        if (i + 1 < mowni.LandingWay.Count)
                                        {
                                            itemPlusOne = mowni.LandingWay[i + 1];
                                        }
                                        if (itemPlusOne == null) continue;
                                        if (item == null) continue;
                                        Vector3 firstPos = ProjectOn2D(item);
                                        Vector3 secondPos = ProjectOn2D(itemPlusOne);

                                        if (firstPos.z <= 0) continue;
                                        if (secondPos.z <= 0) continue;

                                        DrawLine(firstPos, secondPos, defColor);
                                    }
                                }

                                var LandingLabPrc = Vehicle.GetLandingProcess();

                                // The landing zone mark at the path start shows only before the
                                // landing process begins.
                                bool IsPointOrdinal = (LandingLabPrc);

                                if (!IsPointOrdinal)
                                {
                                    var FirstPoint = mowni.LandingWay.First();
                                    var FirstPointcoordPoint = ProjectOn2D(FirstPoint);
                                    if (FirstPointcoordPoint.z > 0)
                                    {
                                        UIMarkList[4].DrawUIMark((int)FirstPointcoordPoint.x, (int)FirstPointcoordPoint.y, clr, (int)Vector3.Distance(FirstPoint.position, Vehicle.transform.position), "Landing Zone");

                                        if (mowni.GetLandingDetected() == true)
                                        {
                                            // The alpha follows sin(10t), which runs from -1 to 1
                                            // with a period of about 0.63 s, so the button blinks.
                                            // red is false here so the damage flash cannot hide
                                            // it, and the color is set back to clr afterwards.
                                            this.SetColor(1f,1f,1f, Mathf.Sin(Time.time * 10f), false);
                                            BB_GUI.instance.DrawElement(ActionButton, (int)FirstPointcoordPoint.x, (int)FirstPointcoordPoint.y, 1f);
                                            this.SetColor(clr, 1f, true);
                                        }
                                    }
                                }
                                
                                // wayList is LandingWay itself, so the Count check above
                                // guarantees First and Last have an element.
                                var LastPoint = mowni.LandingWay.Last();

                                Vector3 coordPoint = ProjectOn2D(LastPoint);
                                if (coordPoint.z > 0)
                                {
                                    // During landing the path end uses mark 3 in the speed color;
                                    // otherwise it uses mark 2 in the default color.
                                    if (LandingLabPrc)
                                    {
                                        UIMarkList[3].DrawUIMark((int)coordPoint.x, (int)coordPoint.y, new Vector3(wpc.r, wpc.g, wpc.b), (int)Vector3.Distance(LastPoint.position, Vehicle.transform.position), string.Empty);
                                    }
                                    else
                                    {
                                        UIMarkList[2].DrawUIMark((int)coordPoint.x, (int)coordPoint.y, clr, (int)Vector3.Distance(LastPoint.position, Vehicle.transform.position), string.Empty);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    //screen base
    public Vector3 ProjectOn2D(Transform pos)
    {
        // Returns (screen x, GUI y, camera-space depth). A point 50 units ahead at screen (100,
        // 200) on a 1080-pixel-high screen gives (100, 880, 50). With no camera, or a point at or
        // behind the camera plane, it returns all zeros, which callers reject with z > 0.
        Vector3 result = Vector3.zero;
        var camera = Camera.main;
        if (camera != null)
        {
            Vector3 forwardDirection = camera.transform.InverseTransformPoint(pos.position);
            if (forwardDirection.z > 0f)
            {
                Vector3 vectorToScreenPosition = camera.WorldToScreenPoint(pos.position);
                result = new Vector3(vectorToScreenPosition.x, Screen.height - vectorToScreenPosition.y, forwardDirection.z);
            }
        }
        return result;
    }

    public void SetDamageStatus(bool status)
    {
        _damagedStatus = status;
    }

    /// <summary>
    /// When damaged and red is set, the given color is ignored and red is drawn with alpha a +
    /// sin(20t), swinging between a - 1 and a + 1 about three times a second. The result is
    /// whatever BB_GUI.SetCustomColor returns.
    /// </summary>
    public Color SetColor(Vector3 color, float a = 1f, bool red = true)
    {
        Color result;
        if (_damagedStatus && red)
        {
            result = BB_GUI.instance.SetCustomColor(1, 0, 0, a + Mathf.Sin(Time.time * 20f));
            return result;
        }
        result = BB_GUI.instance.SetCustomColor(color.x, color.y, color.z, a);
        return result;
    }

    /// <summary>
    /// Same flashing rule as the Vector3 overload, taking separate channels.
    /// </summary>
    public Color SetColor(float r, float g, float b, float a = 1f, bool red = true)
    {
        Color result;
        if (_damagedStatus && red)
        {
            result = BB_GUI.instance.SetCustomColor(1, 0, 0, a + Mathf.Sin(Time.time * 20f));
            return result;
        }
        result = BB_GUI.instance.SetCustomColor(r, g, b, a);
        return result;
    }

    /// <summary>
    /// UpdateInterface runs before the draw flag changes, and only when panels_disable is true.
    /// </summary>
    public void SetEnableDraw(bool state, bool panels_disable = true, bool werekillded = false)
    {
        if (panels_disable) UpdateInterface();
        _drawTrue = state;
    }


    public void SetKilledBy(string name, string vehicle, string hp)
    {
    }

    private void UpdateInterface()
    {
        if (Vehicle == null)
        {
            return;
        }

        if (Vehicle._ship == null)
        {
            return;
        }
    }

    public void HitTarget()
    {
        _hitLightning = 1f;
    }

    public void ActivateAutodistruct(bool state)
    {
    }
    public void SetAutodistructTime(int time)
    {
    }

    public void ToogleHudActive()
    {
    }

    public void SetHudActive(bool active)
    {
    }

    //lines
    /// <summary>
/// Draw a line in a 3D space
/// </summary>
/// <param name="cam">Camera to use</param>
/// <param name="pointA">Start position</param>
/// <param name="pointB">End position</param>
/// <param name="color">Color of the line</param>
/// <param name="width">Width of the line</param>
public static void DrawLine(Camera cam, Vector3 pointA, Vector3 pointB, Color color, float width)
{
	// Projects both world points to the screen, flips y into GUI space and hands them to the
	// Vector2 overload.
	Vector2 a = Vector2.zero;
	a.x = cam.WorldToScreenPoint(pointA).x;
	a.y = Screen.height - cam.WorldToScreenPoint(pointA).y;
	Vector2 b = Vector2.zero;
	b.x = cam.WorldToScreenPoint(pointB).x;
	b.y = Screen.height - cam.WorldToScreenPoint(pointB).y;
	DrawLine(a, b, color, width);
}

/// <summary>
/// Draw a line in the current GUI context
/// </summary>
/// <param name="rect">Rectangle to define Start and End position</param>
public static void DrawLine(Rect rect)
{
	// Uses the current GUI.contentColor and a width of 1.
	DrawLine(rect, GUI.contentColor, 1.0f);
}

/// <summary>
/// Draw a line with a color in the current GUI context
/// </summary>
/// <param name="rect">Rectangle to define Start and End position</param>
/// <param name="color">Color of the line</param>
public static void DrawLine(Rect rect, Color color)
{
	DrawLine(rect, color, 1.0f);
}

/// <summary>
/// Draw a line of a width in the current GUI context
/// </summary>
/// <param name="rect">Rectangle to define Start and End position</param>
/// <param name="width">Width of the line</param>
public static void DrawLine(Rect rect, float width)
{
	DrawLine(rect, GUI.contentColor, width);
}

/// <summary>
/// Draw a line of a width with a color in the current GUI context
/// </summary>
/// <param name="rect">Rectangle to define Start and End position</param>
/// <param name="color">Color of the line</param>
/// <param name="width">Width of the line</param>
public static void DrawLine(Rect rect, Color color, float width)
{
	// A Rect stands for a segment from (x, y) to (x + width, y + height), not for an area.
	Vector2 pointA = new Vector2(rect.x, rect.y);
	Vector2 pointB = new Vector2(rect.x + rect.width, rect.y + rect.height);
	DrawLine(pointA, pointB, color, width);
}

/// <summary>
/// Draw a line in the current GUI context
/// </summary>
/// <param name="pointA">Start position</param>
/// <param name="pointB">End position</param>
public static void DrawLine(Vector2 pointA, Vector2 pointB)
{
	// Defaults to GUI.contentColor and a width of 1.
	DrawLine(pointA, pointB, GUI.contentColor, 1.0f);
}

/// <summary>
/// Draw a line with a color in the current GUI context
/// </summary>
/// <param name="pointA">Start position</param>
/// <param name="pointB">End position</param>
/// <param name="color">Color of the line</param>
public static void DrawLine(Vector2 pointA, Vector2 pointB, Color color)
{
	DrawLine(pointA, pointB, color, 1.0f);
}

/// <summary>
/// Draw a line of a width in the current GUI context
/// </summary>
/// <param name="pointA">Start position</param>
/// <param name="pointB">End position</param>
/// <param name="width">Width of the line</param>
public static void DrawLine(Vector2 pointA, Vector2 pointB, float width)
{
	DrawLine(pointA, pointB, GUI.contentColor, width);
}

/// <summary>
/// Draw a line of a width with a color in the current GUI context
/// </summary>
/// <param name="pointA">Start position</param>
/// <param name="pointB">End position</param>
/// <param name="color">Color of the line</param>
/// <param name="width">Width of the line</param>
public static void DrawLine(Vector2 pointA, Vector2 pointB, Color color, float width)
{
	// Round to ints
	pointA.x = (int) pointA.x;
	pointA.y = (int) pointA.y;
	pointB.x = (int) pointB.x;
	pointB.y = (int) pointB.y;

	// Create a new texture if it hasn't been created yet
	if (!lineTex) lineTex = new Texture2D(1, 1);

	// Cache material properties to restore back to
	Color cachedColor = GUI.color;

	// Set matrix properties for the line
	GUI.color = color;
	Matrix4x4 matrixBackup = GUI.matrix;
	// Angle of B seen from A in degrees; with GUI y pointing down, a positive angle turns
	// clockwise on screen. A = (0, 0) and B = (10, 10) give 45 degrees and a length of about
	// 14.14.
	float angle = Mathf.Atan2(pointB.y - pointA.y, pointB.x - pointA.x) * 180.0f / Mathf.PI;
	float length = (pointA - pointB).magnitude;
	// This rotates GUI.matrix, which is why the matrix is saved before and restored after;
	// otherwise every later GUI draw would be rotated too.
	GUIUtility.RotateAroundPivot(angle, pointA);

	// Draw the line to the screen as a texture
	GUI.DrawTexture(new Rect(pointA.x, pointA.y, length, width), lineTex);

	// Restore the matrix and color
	GUI.matrix = matrixBackup;
	GUI.color = cachedColor;
}

public void DrawElipse(int x, int y, float radius, int width = 1, Color color = new Color())
{
    // 360 / 20 is integer division and gives 18. Starting at 20 degrees, 21 points are made and
    // the last lands at 380 degrees, the same spot as the first, so the closing segment has zero
    // length. The default color, new Color(), is fully transparent black.
    float stepDeg = 360 / 20;
    float deg = 20;
    List<Vector2> positions = new List<Vector2>();
    for (int i = 0; i < 20 + 1; i++)
    {
        float xPos = x + Mathf.Sin(Mathf.Deg2Rad * deg) * radius;
        // x uses sine and y uses cosine, so with GUI y pointing down, 0 degrees would lie straight
        // below the centre.
        float yPos = y + Mathf.Cos(Mathf.Deg2Rad * deg) * radius;
        positions.Add(new Vector2(xPos, yPos));
        deg += stepDeg;
    }

    for (int i = 0; i < positions.Count; i++)
    {
        DrawLine(positions[i], (i < positions.Count - 1) ? positions[i + 1] : positions[0], color, width);
    }
}
}
