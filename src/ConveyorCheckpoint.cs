/*
 * Forwards each trigger entry by an object named Cargo to the assigned conveyor's arrival count.
 */
using UnityEngine;

public class ConveyorCheckpoint : MonoBehaviour
{

    public Conveyor conveyor;

    void Start()
    {

    }

    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.name == "Cargo")
        {
            conveyor.CargoDetect();
        }

    }
}
