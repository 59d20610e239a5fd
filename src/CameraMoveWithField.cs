using UnityEngine;

/// <summary>
/// Moves the camera along the points in order and loops back to the first after the last, forever.
/// </summary>
public class CameraMoveWithField : MonoBehaviour
{
    private int currentPositionPoint;                               // Array staring always from 0
    public Transform[] points;                                      // Points over the camera 
    public GameObject objectToMove;                                 // Camera
    /// <summary>
    /// Units per second for MoveTowards and also the per-second Slerp fraction; at 2 and 50 fps
    /// that is 0.04 units, or 4% of the remaining angle, per frame.
    /// </summary>
    public float speed;                                             // Speed of moveing camera between points
    public Transform target;                                        // Destination

    void Start()
    {
        // Starting values
        currentPositionPoint = 0;
        // points needs at least one element, and this replaces any target set in the Inspector.
        target = points[currentPositionPoint];
    }

    // Update is called once per frame
    void Update()
    {
        // Use deltatime to dynamicly move the camera because in Update loop every frame has diffrent time count and it have to need to move speed acordingly
        float dynamicSpeed = speed * Time.deltaTime;
        
        // Move object to target postion
        objectToMove.transform.position = Vector3.MoveTowards(objectToMove.transform.position, target.position, dynamicSpeed);
        
        // Rotate to the expecting position
        objectToMove.transform.rotation = Quaternion.Slerp(objectToMove.transform.rotation, target.rotation, dynamicSpeed);

        // Every fifth frame check the position
        if (Time.frameCount % 5 == 0)
        {
            // If arrived the point and still not end points collection
            if (objectToMove.transform.position == target.position && currentPositionPoint < points.Length)
            {
                // If current point is not reached the last point beacuse last point will be reset to first point
                currentPositionPoint += 1;
                // Past the last point the index wraps to 0. Arrival is checked only every fifth
                // frame, so the camera may rest on a point for up to four frames.
                if (currentPositionPoint >= points.Length)
                {
                    // Reset the point to first point
                    currentPositionPoint = 0;
                }

                // Change the destination and continue to move
                target = points[currentPositionPoint];
            }
        }
    }
}
