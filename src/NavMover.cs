/*
 * Moves an AI vehicle around the waypoint loop of a WaypointSystem, starting at waypoint 0. Each
 * frame it steps toward the current waypoint at Speed, turns smoothly toward it, moves on once
 * within reachDistance and wraps to 0 after the last point. Speed is overwritten every frame from
 * the child AiCollider's Break flag. Each contact with a Player-tagged object that ends adds to a
 * saved collision total.
 */
using System.Collections.Generic;
using UnityEngine;

public class NavMover : MonoBehaviour {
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
        mAiColider = gameObject.GetComponentInChildren<AiCollider>();
        points = path.waypoints;
        this.transform.position = points[0].position;
	}
	
	// Update is called once per frame
	void Update () {

        // Distance is measured before the move, so the switch to the next waypoint happens on the
        // frame after arrival.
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

        // Speed is set after the move, so the Inspector Speed applies only on the first frame.
        // After that it is 0 while braking and 6 otherwise.
        if (mAiColider.Break == true)
        {
            Speed = 0;
        }
        else
        {
            Speed = 6;
        }

    }
    void OnCollisionExit(Collision col)
    {
        if (col.gameObject.tag == "Player")
        {
            print("==============");
            // Each contact that ends adds 0.1 to the saved Collision value, e.g. three contacts
            // give about 0.3.
            PlayerPrefs.SetFloat("Collision", PlayerPrefs.GetFloat("Collision") + 0.1f);
        }
    }
}
