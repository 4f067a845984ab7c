// for better understanding of the edge drift - comment inside the class

using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Draws a guide line from the car's active edge point to the edge hit, builds left or right edge
/// score while the ray hits, and banks it once it misses.
/// </summary>
public class EdgeOnCarManager : MonoBehaviour
{
    public Vector3 edgeTextToPos;
    public RectTransform scoreRect;
    public Vector3 headerToPos;
    public BRIDAVEX.VehicleController vehicleController;
    public bool rightway;
    float wrongWayTime;
    public float leftdriftscore, rightdriftscore,Ldummy_valscore,Rdummy_valscore;
    public LayerMask layerMask;
    public LayerMask wayfinder;
    public Transform edgepointLeft;
    public Transform edgepointRight;
    public Transform activeEdgePoint;
    public Transform cameraTransform;
    /// <summary>
    /// Roughly one third; SetTextPos multiplies a sum with weight three by it.
    /// </summary>
    public float tryNumber=0.33333343f;
    /// <summary>
    /// Filled in Awake in FL, RL, FR, RR order.
    /// </summary>
    public EdgeOnCar[] edgesOnCar = new EdgeOnCar[4];

    public LineRenderer lineRenderer;

    bool edgePointMoving;

    Color orgColor_1;
    Color dynColor_1;

    RaycastHit hit;

    bool isOnEdge;
    bool lineAnimationActive;
    bool edgeColliderChanged;

    Vector3[] linePositions = new Vector3[2];

    public Transform carEdgeTransform;

    public bool MainDrift_Score;
    public bool LeftRight_Edge, Rightleft_edge;
    int edgeDriftInstantScore;
    int tempEgeDriftInstantScore;

    [SerializeField]
    float minLengthForEdgeScore = 2.5f;

    public Vector3 cameraAngle;

    public GameObject Left_edge_ui, Right_edge_ui;
    public GameObject Dummy_Left_edge_ui, Dummy_Right_edge_ui;
    public GameObject Dummy_Left_edge_ui_Loss, Dummy_Right_edge_ui_Loss;

    public TextMesh Leftui, Rightui;
    public GameObject _Text3d;
    public GameObject From_Ray;
    public GameObject WrongwatUi;

    public bool LineAnimationActive { get { return lineAnimationActive; } }
    public LineRenderer LineRenderer { get { return lineRenderer; } }
    public int EdgeDriftInstantScore { get { return edgeDriftInstantScore; } }
    void Awake()
    {
        // here simply initialize all reference, transform, LineRenderer, color etc.
        edgesOnCar[0] = transform.Find("Colliders/Edge Collider FL/Collider").GetComponent<EdgeOnCar>();
        edgesOnCar[1] = transform.Find("Colliders/Edge Collider RL/Collider").GetComponent<EdgeOnCar>();
        edgesOnCar[2] = transform.Find("Colliders/Edge Collider FR/Collider").GetComponent<EdgeOnCar>();
        edgesOnCar[3] = transform.Find("Colliders/Edge Collider RR/Collider").GetComponent<EdgeOnCar>();

        edgepointLeft = transform.Find("Colliders/Edge Point Left");
        edgepointRight = transform.Find("Colliders/Edge Point Right");

        cameraTransform = Camera.main.transform.root;

        lineRenderer = GetComponent<LineRenderer>();
        lineRenderer.enabled = false;

        // Full-alpha colour the line fades back toward.
        orgColor_1 = lineRenderer.startColor;

        vehicleController=transform.root.GetComponent<BRIDAVEX.VehicleController>();
        if (_Text3d != null)
        {
            Leftui = Left_edge_ui.GetComponent<TextMesh>();
            Rightui = Right_edge_ui.GetComponent<TextMesh>();
        }
    }

    private void OnEnable()
    {
    }
    private void OnDisable()
    {
    }


    public void EdgeEntered(Transform _carEdgeTransform, EdgeOnCar activeCarEdge)
    {
        // called from the EdgeOnCar - activation
        carEdgeTransform = _carEdgeTransform;
        // Only the touched collider stays active until EdgeExit re-enables all four, so the other
        // corners cannot switch the edge mid-drift.
        HideOtherEdgeColliders(activeCarEdge);
        edgeColliderChanged = true;
        isOnEdge = true;
        lineAnimationActive = true;
    }

    public void EdgeExit(bool success)
    {
        // called from the EdgeOnCar - deactivation
        ShowAllEdgeColliders();
        isOnEdge = false;
    }

    void Update()
    {

		// While paused, scoring, the line and the direction check all stop.
		if (Time.timeScale == 0)
		{
			return;
		}
		// Above speed 8 and not crashed, the line and score run; otherwise the line and the
		// floating text are hidden.
		if(vehicleController.speed>8 && !GetComponent<BRIDAVEX.VehicleStandardInput>().Car_Hitted)
		DealWithLineRenderer();
		else
		{
			lineRenderer.enabled=false;
			_Text3d.SetActive(false);
		}
		// The direction check also needs speed over 8, so rightway keeps its last value when
		// driving slowly.
		if(vehicleController.speed>8 )
		{
		Check_WrongWriteWay();
	   } 
    }

	void Check_WrongWriteWay()
	{
		// Outside freestyle 0 the direction is not checked and the car always counts as going the
		// right way.
		if(PlayerPrefs.GetInt("freestyle")==0)
		{
			// Casts 115 units along From_Ray's right axis against wayfinder markers; the tag of
			// the hit marker gives the direction.
			if (Physics.Raycast(From_Ray.transform.position, From_Ray.transform.right, out hit, 115, wayfinder))
			  {

				 Debug.DrawLine(activeEdgePoint.position, hit.point, Color.red);

				  if (hit.transform.tag == "Left")
				  {
					  // Left markers must be seen for over one second in total before wrong way is
					  // flagged; a Right marker resets the timer.
					  wrongWayTime = wrongWayTime + Time.deltaTime;
					  if (wrongWayTime > 1)
					  {
						  WrongwatUi.SetActive(true);

						  rightway = false;

						  GetComponent<Manger_Changes>().maindriftscore.transform.parent.gameObject.SetActive(false);
						  GetComponent<Manger_Changes>().MainScoreAnimDrift_multiplier.transform.parent.gameObject.SetActive(false);
					  }

				  }
				  else if (hit.transform.tag == "Right")
				  {
					  WrongwatUi.SetActive(false);
					  wrongWayTime = 0;
					  rightway = true;
				  }
			  }
		}
		else
		{
			rightway=true;
		}

	}
	void DealWithLineRenderer()
    {
		// Code to draw line while drifting in the edge.
        Vector3 newPosition = Vector3.zero;

        // raycast toward the edge point forward
        if (Physics.Raycast(activeEdgePoint.position, activeEdgePoint.forward, out hit, 8, layerMask))
        {

			print("in" + hit.collider.name);
			// Uses the line end from the previous frame, because linePositions is refreshed
			// further down.
			_Text3d.transform.position = SetTextPos(linePositions[1], hit.point);

			newPosition = hit.point;

			if (vehicleController.speed>7  && LeftRight_Edge && !GetComponent<BRIDAVEX.VehicleStandardInput>().Car_Hitted)
			{
				print("LeftdriftEdge");
				// Adds 0.2 per frame, so one point takes about 5 frames; the shown value is
				// rounded, so 2.4 shows 2.
				leftdriftscore = leftdriftscore + .2f;
				Ldummy_valscore = Mathf.RoundToInt(leftdriftscore);
				Leftui.text = Mathf.RoundToInt(Ldummy_valscore).ToString();
				driftchecker.dc.filltempEdgedrift(Ldummy_valscore);
			}
            else if (vehicleController.speed>7 && Rightleft_edge && !GetComponent<BRIDAVEX.VehicleStandardInput>().Car_Hitted)
            {
				print("RightdriftEdge");
				rightdriftscore = rightdriftscore + .2f;
				Rdummy_valscore = Mathf.RoundToInt(rightdriftscore);
				Rightui.text = Mathf.RoundToInt(Rdummy_valscore).ToString();
				driftchecker.dc.filltempEdgedrift(Rdummy_valscore);
			}

		}

		else
        {
			// Banking adds the rounded pending score to the total, shows it, and clears both sides
			// so the next edge starts at zero.
			if (LeftRight_Edge && !GetComponent<BRIDAVEX.VehicleStandardInput>().Car_Hitted)
			   {
				LeftRight_Edge = false;
				GetComponent<BRIDAVEX.VehicleStandardInput>()._totaledgedriftscore += Mathf.RoundToInt(Ldummy_valscore);
				Dummy_Left_edge_ui.GetComponent<Text>().text = Mathf.RoundToInt(Ldummy_valscore).ToString();
				Dummy_Left_edge_ui.SetActive(true);

				driftchecker.dc.SuccessTempEdgeDrift();
				leftdriftscore = 0;
				Ldummy_valscore = 0;
				rightdriftscore = 0;
				Rdummy_valscore = 0;
			}

			if (Rightleft_edge && !GetComponent<BRIDAVEX.VehicleStandardInput>().Car_Hitted)
			{
				Rightleft_edge = false;
				GetComponent<BRIDAVEX.VehicleStandardInput>()._totaledgedriftscore += Mathf.RoundToInt(Rdummy_valscore);
				Dummy_Right_edge_ui.GetComponent<Text>().text = Mathf.RoundToInt(Rdummy_valscore).ToString();
				Dummy_Right_edge_ui.SetActive(true);
				driftchecker.dc.SuccessTempEdgeDrift();
				rightdriftscore = 0;
				Rdummy_valscore = 0;
				leftdriftscore = 0;
				Ldummy_valscore = 0;
			}
        }

        // Set here with the edge point as it stood before this frame's switch and rotation, then
        // set again below.
        lineRenderer.SetPosition(0, newPosition);
        lineRenderer.SetPosition(1, activeEdgePoint.position);

        linePositions[0] = lineRenderer.GetPosition(0);
        linePositions[1] = lineRenderer.GetPosition(1);

        // if the edgeCollider is changed, switch between the active edge points
        // and always rotate to the camera
        float negForSwitchAngle = 90;
        // A collider on the car's negative local x is the left side, so it uses the left point and
        // flips the 90° offset.
        if (carEdgeTransform.localPosition.x < 0)
        {
            negForSwitchAngle = -negForSwitchAngle;
            activeEdgePoint = edgepointLeft;
        }
        else
            activeEdgePoint = edgepointRight;

        // On the first frame after a new edge, the line and text are shown and the point starts
        // easing.
        if (edgeColliderChanged)
        {
            lineRenderer.enabled = true;
			_Text3d.SetActive(true);
            edgeColliderChanged = false;
            edgePointMoving = true;
        }

        // if the line is saw, so we make sure, the line color is changed only if we are current on edge
        // so animated transition - and also disable the line when we are away from edge.
        if (isOnEdge && dynColor_1.a != 1)
        {
            FadeLineRendererColor(true);
        }
        else if (!isOnEdge)
        {
            // The fade-out ends once alpha reaches 0.1 or less; then the line is hidden and the
            // line animation flag and the instant score reset.
            if (dynColor_1.a > 0.1f)
            {
                FadeLineRendererColor(false);
            }
            else
            {
                lineRenderer.enabled = false;
                lineAnimationActive = false;
                edgeDriftInstantScore = 0;
            }
        }

        // switching the edge point sometime leads micro-flick
        // so we keep updating it's position only if the vehicle is reaching it's desired position
        // this way we sort of smoothen it
        if (edgePointMoving)
        {
            // Eases the point toward the collider by 5 * deltaTime each frame until their local z
            // differs by 0.2 or less.
            if (Mathf.Abs(activeEdgePoint.localPosition.z - carEdgeTransform.localPosition.z) > 0.2f)
                activeEdgePoint.position = Vector3.Lerp(activeEdgePoint.position, carEdgeTransform.position, Time.deltaTime * 5);
            else
                edgePointMoving = false;
        }

        // swithing between left or right edgepoint accordingly, along with the camera
        cameraAngle.x = 0;

        // The edge point faces the camera's yaw plus or minus 90°, so its forward ray points
        // sideways from the view.
        cameraAngle.y = cameraTransform.rotation.eulerAngles.y + negForSwitchAngle;

        cameraAngle.z = 0;

        activeEdgePoint.eulerAngles = cameraAngle;

        // drawing the line here
        lineRenderer.SetPosition(0, newPosition);
        lineRenderer.SetPosition(1, activeEdgePoint.position);

        linePositions[0] = lineRenderer.GetPosition(0);
        linePositions[1] = lineRenderer.GetPosition(1);

        Vector3 pos0 = linePositions[0];
        Vector3 pos1 = linePositions[1];


        bool left_right=LeftRight_Edge;
        bool right_left = Rightleft_edge;

        // here calculate the edge drift score, based on the rule - as the line is at first near the vehicle
        // so the time to reach vehicle to the line is less - score is divided lessly.
        // and as they keep switching gradually the wheel has to keep turning and finally reaching the next corner of line,
        // this konsumes more time, so new score is divided less
        // this way the drift shows growing score along with the length of the line
        int multiplier = 2;
        // Length is clamped to 1..2.5, so 2.5 / length truncates to 2 up to 1.25 units and to 1
        // beyond; with multiplier 2 that adds 4 or 2 per frame.
        float tempEdgeLengthBasedCounter = Mathf.Clamp((newPosition - activeEdgePoint.position).magnitude, 1, 2.5f);
        edgeDriftInstantScore += ((int)(minLengthForEdgeScore / tempEdgeLengthBasedCounter)) * multiplier;

        if (tempEgeDriftInstantScore != edgeDriftInstantScore)
        {
            tempEgeDriftInstantScore = edgeDriftInstantScore;
        }

    }

    void ShowAllEdgeColliders()
    {
        foreach (EdgeOnCar carEdge in edgesOnCar)
        {
            carEdge.gameObject.SetActive(true);
        }
    }

    void HideOtherEdgeColliders(EdgeOnCar activeCarEdge)
    {
        foreach (EdgeOnCar carEdge in edgesOnCar)
        {
            if (carEdge != activeCarEdge)
            {
                carEdge.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Both ends of the line fade together, and Lerp approaches its target without always reaching
    /// it, so alpha can stay just under 1.
    /// </summary>
    void FadeLineRendererColor(bool isIncreasing)
    {
        if (isIncreasing)
            dynColor_1 = Color.Lerp(dynColor_1, orgColor_1, Time.deltaTime * 5);
        else
            dynColor_1 = Color.Lerp(dynColor_1, new Color(orgColor_1.r, orgColor_1.g, orgColor_1.b, 0), Time.deltaTime * 5);

        lineRenderer.startColor = dynColor_1;
        lineRenderer.endColor = dynColor_1;
    }

    public Vector3 SetTextPos(Vector3 linePosition, Vector3 hitposition)
    {
       
        // The point one third of the way from linePosition to hitposition: with (0,0,0) and
        // (3,0,0) the result is (1,0,0).
        Vector3 oneThirdPoint =  (2 * linePosition + hitposition) *tryNumber;//0.33333343
		
		edgeTextToPos = oneThirdPoint;
		edgeTextToPos.y = edgeTextToPos.y + 0.4f;
        
		headerToPos = edgeTextToPos;
		headerToPos.y = headerToPos.y + 0.4f;
		// Returns a point 0.8 above; edgeTextToPos keeps the 0.4 level.
		return headerToPos;
    }


    void EventManager_OnDriftEnded(bool success, int instantScore)
    {
        // On failure the instant score is dropped and the colliders are restored; on success only
        // the score is cleared.
        if (!success)
        {
            edgeDriftInstantScore = 0;
            EdgeExit(false);
            return;
        }

        if (edgeDriftInstantScore != 0)
        {
            edgeDriftInstantScore = 0;
        }        

    }
}
