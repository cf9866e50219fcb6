/*
 * Adds a trigger box collider to its object at start and logs the name of each object entering it.
 */
using UnityEngine;

public class Detector : MonoBehaviour {

    private BoxCollider collider = null;

	void Start () {

        collider = gameObject.AddComponent("BoxCollider") as BoxCollider;
        collider.isTrigger = true;
	
	}

    void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        Debug.Log("collision " + other.gameObject.name);
    }
}
