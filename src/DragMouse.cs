using UnityEngine;

public class DragMouse : MonoBehaviour
{
    public float xminlimit;
    public float xmaxlimit;
    public float yminlimt;
    public float ymaxlimit;
    public Vector3 startpos;
    public Vector3 dragpos;

    private Vector3 mOffset;
    private float mZCoord;



    // Use this for initialization
    void Start()
    {


        // The limits are reset to a one-unit box centred on the start position, replacing any
        // Inspector values.
        xmaxlimit = transform.position.x + 0.5f;
        xminlimit = transform.position.x - 0.5f;
        ymaxlimit = transform.position.y + 0.5f;
        yminlimt = transform.position.y - 0.5f;
    }

    // Update is called once per frame
    void Update()
    {
        // Clamped every frame, with z forced to 0, so the object stays on the z = 0 plane.
        transform.position = new Vector3(Mathf.Clamp(transform.position.x, xminlimit, xmaxlimit), Mathf.Clamp(transform.position.y, yminlimt, ymaxlimit), 0);

    }
    void OnMouseDown()
    {
        // Keeps the object's screen depth so mouse points convert at the same distance from the
        // camera.
        mZCoord = Camera.main.WorldToScreenPoint(gameObject.transform.position).z;

        startpos = GetMouseAsWorldPoint();
        // Store offset = gameobject world pos - mouse world pos
        mOffset = gameObject.transform.position - GetMouseAsWorldPoint();
    }

    private Vector3 GetMouseAsWorldPoint()
    {
        // Pixel coordinates of mouse (x,y)
        Vector3 mousePoint = Input.mousePosition;

        // z coordinate of game object on screen
        mousePoint.z = mZCoord;
        // Convert it to world points
        return Camera.main.ScreenToWorldPoint(mousePoint);
    }

    void OnMouseDrag()
    {

        dragpos = GetMouseAsWorldPoint();
        Debug.Log((startpos - dragpos).magnitude);
        // Drags within 0.1 world units of the press point are ignored, so a plain click does not
        // move the object.
        if ((startpos - dragpos).magnitude > 0.1f)
        {
            // Eases toward the mouse by 5 * deltaTime each frame and keeps the offset from where
            // it was grabbed.
            transform.position = Vector3.Lerp(transform.position, GetMouseAsWorldPoint() + mOffset, 5 * Time.deltaTime);
        }



    }
}
