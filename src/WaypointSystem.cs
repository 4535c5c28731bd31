/*
 * In the editor only, rebuilds waypoints each frame from every descendant transform in hierarchy
 * order and renames them "Way 0", "Way 1" and so on. It draws each waypoint as a green sphere and
 * links consecutive ones with red lines. During play the list keeps its last state from the
 * editor.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class WaypointSystem : MonoBehaviour {

	private int index;

	public List<Transform> waypoints = new List<Transform>();

	public bool disableInGame;

	void Update () {

		if(!Application.isPlaying){

			Transform[] childrens = GetComponentsInChildren<Transform>();

			if(childrens.Length > 0){

				waypoints.Clear();

				index = 0;

				foreach (Transform child in childrens) {

					// GetComponentsInChildren includes this object's own transform, which must not
					// become a waypoint.
					if(child != this.transform){

						child.name = "Way "+index.ToString();

						waypoints.Add(child);

						index ++;

					}

				}

			}

		}

	}


	void OnDrawGizmos () {
		
		if(waypoints.Count > 0){

			Gizmos.color = Color.green;

			foreach (Transform item in waypoints) {

				Gizmos.DrawSphere(item.position,1);

			}

			Gizmos.color = Color.red;

			// n points give n-1 lines, and no line joins the last point back to the first. For
			// example, 4 waypoints draw 3 segments.
			for (int i = 0; i < waypoints.Count - 1; i++) {

				Gizmos.DrawLine(waypoints[i].position,waypoints[i+1].position);

			}

		}



	}

}
