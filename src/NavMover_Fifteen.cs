/*
 * Same waypoint follower as NavMover, but it starts on waypoint 15, so the path needs at least 16
 * points, and it wraps to 0 after the last one. It has no collision handler. Speed is reset each
 * frame to 0 while the child AiCollider reports Break and to 6 otherwise.
 */
using System.Collections.Generic;
using UnityEngine;

public class NavMover_Fifteen : MonoBehaviour {
    int CurrentWayPointID;
    public WaypointSystem path;

    List<Transform> points = new List<Transform>();
    public float Speed;
    public float rotationSpeed = 5.0f;
    public float reachDistance = 1.0f;

    float distance;
    public AiCollider mAiColider;
    // Use this for initialization
    void Start () {
        // Standing exactly on waypoint 15 gives distance 0 in the first Update, so it moves on to
        // waypoint 16 (or 0) at once.
        CurrentWayPointID = 15;
        mAiColider = gameObject.GetComponentInChildren<AiCollider>();
        points = path.waypoints;
        this.transform.position = points[CurrentWayPointID].position;

    }
	
	// Update is called once per frame
	void Update () {

        distance = Vector3.Distance(points[CurrentWayPointID].position, gameObject.transform.position);
        gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, points[CurrentWayPointID].position, Time.deltaTime * Speed);

        var rotation = Quaternion.LookRotation(points[CurrentWayPointID].position - gameObject.transform.position);
        gameObject.transform.rotation = Quaternion.Slerp(gameObject.transform.rotation, rotation, Time.deltaTime * rotationSpeed);

        if (distance <= reachDistance)
        {
            CurrentWayPointID++;
        }
        if (CurrentWayPointID >= points.Count)
        {
            CurrentWayPointID = 0;
        }
        if (mAiColider.Break == true)
        {
            Speed = 0;
        }
        else
        {
            Speed = 6;
        }

    }
}
