/*
 * A car-side trigger for edge drifting. It fires when it enters an "EdgeFlag" trigger fast enough
 * while the root's EdgeOnCarManager reports the right way. It then sets which side's edge flag is
 * on and passes its parent transform to the manager. Leaving any "EdgeFlag" tells the manager the
 * edge ended.
 */
using UnityEngine;

public class EdgeOnCar : MonoBehaviour
{
    public bool iamleft;

    public float  minSpeedForEdge = 8.5f;

    public EdgeOnCarManager edgeOnCarManager;
    public BRIDAVEX.VehicleController vehicleController;

    void Awake()
    {
        // Both references are read from the root object, so this must sit under a root that
        // carries both components.
        edgeOnCarManager = transform.root.GetComponent<EdgeOnCarManager>();
        vehicleController=transform.root.GetComponent<BRIDAVEX.VehicleController>();
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "EdgeFlag")
        {
            if (vehicleController.speed>=minSpeedForEdge &&gameObject.transform.root.GetComponent<EdgeOnCarManager>().rightway)
            {
                // The two side flags are set as opposites, so at most one is on after an enter.
                if (iamleft)
                {
                    edgeOnCarManager.LeftRight_Edge = true;
                    edgeOnCarManager.Rightleft_edge = false;
                }
                else
                {
                    edgeOnCarManager.Rightleft_edge = true;
                    edgeOnCarManager.LeftRight_Edge = false;
                }
                edgeOnCarManager.EdgeEntered(transform.parent, this);
            }

        }
    }
    void OnTriggerExit(Collider col)
    {
        // Exit is reported even when the enter was rejected for speed or direction.
        if (col.tag == "EdgeFlag")
            edgeOnCarManager.EdgeExit(true);
    }
}
