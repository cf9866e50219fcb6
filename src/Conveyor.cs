/*
 * Waits until the truck's front and back points sit within 0.8 units of the conveyor's matching
 * points for delayTarget consecutive physics steps. It then blocks the truck, switches to the
 * conveyor camera and pushes cargo along this object's forward direction. Cargo is created in
 * Start, and every contact with cargo reassigns its velocity. Checkpoints report cargo arrivals
 * through CargoDetect; once count arrivals are reached, the HUD shows, the truck unlocks and the
 * truck camera returns. The static instance lets Reset put cargo back on the truck.
 */
using UnityEngine;

public class Conveyor : MonoBehaviour
{

    public GameObject truckFrontCheckPoint;
    public GameObject truckBackCheckPoint;
    public GameObject frontCheckPoint;
    public GameObject backCheckPoint;
    /// <summary>
    /// The counter increments before the comparison, so with 20 the steps 1 to 19 return and the
    /// 20th aligned step triggers.
    /// </summary>
    public int delayTarget = 20;
    private int delay = 0;
    private float speed = 0;

    public bool test = false;
    public bool isActive = false;

    public Car truck;

    public GameObject truckTop;

    /// <summary>
    /// Only the first count slots are filled by CreateCargo; ResetCargo reads slots 0 to 2.
    /// </summary>
    GameObject[] cargoObjects = new GameObject[5];
    int count = 3;
    public GameObject cargoPrefab;

    HUD_Dump hud;

    /// <summary>
    /// Holds the most recently started conveyor, the only one the static Reset acts on.
    /// </summary>
    private static Conveyor INSTANCE;
    void Start()
    {
        INSTANCE = this;

        hud = gameObject.GetComponent<HUD_Dump>();
        hud.visible = false;
        // Found by hierarchy path; ResetCargo positions cargo relative to this object's parent.
        truckTop = GameObject.Find("Truck/Truck/truck_top");

        CreateCargo();

        // A conveyor that starts active skips the alignment wait and places the cargo on the truck
        // at once.
        if (isActive)
        {
            ResetCargo();
        }

    }

    void Update()
    {

    }

    void CreateCargo()
    {
        GameObject obj;
        for (int i = 0; i < count; i++)
        {
            obj = Instantiate(cargoPrefab) as GameObject;
            obj.name = "Cargo";
            // The temporary parent makes localPosition relative to the conveyor's parent, then
            // detaching keeps the world position; for example, i = 2 gives local x = 4.
            obj.transform.parent = transform.parent;
            obj.transform.localPosition = new Vector3(i * 2, 3.25f, 0);
            obj.transform.parent = null;

            obj.AddComponent<Cargo>();

            cargoObjects[i] = obj;

        }
    }

    void FixedUpdate()
    {
        // After triggering, speed keeps its value of 200, because the reset further down is
        // skipped.
        if (isActive)
        {
            return;
        }

        if (!truckFrontCheckPoint || !truckBackCheckPoint || !frontCheckPoint || !backCheckPoint)
        {
            return;
        }

        float dist1 = Vector3.Distance(truckFrontCheckPoint.transform.position, frontCheckPoint.transform.position);
        float dist2 = Vector3.Distance(truckBackCheckPoint.transform.position, backCheckPoint.transform.position);
        // Before triggering, speed is zero every step, so cargo touching the conveyor has its
        // velocity set to zero.
        test = false;
        speed = 0;
        if (dist1 < 0.8f && dist2 < 0.8f)
        {
            delay++;

            if (delay < delayTarget)
            {
                return;
            }

            test = true;
            speed = 200;
            RunCargo();
            isActive = true;

            truck.BlockCar();
            LevelCore.ActiveConveyorCamera();

        }
        else
        {
            delay = 0;
        }

    }

    void OnCollisionStay(Collision collision)
    {
        if (collision.gameObject.name != "Cargo")
        {
            return;
        }

        // At speed 200 with a 0.02 s frame time, the cargo moves 4 units per second along forward.
        float moveSpeed = speed * Time.deltaTime;
        Rigidbody body = collision.gameObject.rigidbody;
        body.velocity = moveSpeed * transform.forward;
    }

    void RunCargo()
    {
        GameObject obj;
        for (int i = 0; i < count; i++)
        {
            obj = cargoObjects[i];
            float moveSpeed = speed * Time.deltaTime;
            Rigidbody body = obj.rigidbody;
            body.velocity = moveSpeed * transform.forward;
        }
    }

    int detectCount = 0;
    public void CargoDetect()
    {
        detectCount++;
        // Uses equality, so detections beyond count do nothing more; the same cargo entering twice
        // counts twice.
        if (detectCount == count)
        {
            hud.visible = true;
            truck.UnlockCar();
            LevelCore.ActiveTruckCamera();

        }


    }

    /// <summary>
    /// Does nothing if no conveyor has started or the conveyor has not yet triggered.
    /// </summary>
    public static void Reset()
    {
        if (INSTANCE)
        {
            if (!INSTANCE.isActive)
            {
                return;
            }

            INSTANCE.ResetCargo();
        }
    }
    public void ResetCargo()
    {
        // Each cargo loses its momentum, is placed at a fixed pose relative to the truck top's
        // parent, and is detached again.
        GameObject obj = cargoObjects[0];

        obj.rigidbody.velocity = Vector3.zero;
        obj.rigidbody.angularVelocity = Vector3.zero;

        obj.transform.parent = truckTop.transform.parent;
        obj.transform.localPosition = new Vector3(-0.283478f, 0.4395876f, -0.01264419f);
        obj.transform.localEulerAngles = new Vector3(318.8863f, 147.5097f, 322.003f);
        obj.transform.parent = null;

        obj = cargoObjects[1];

        obj.rigidbody.velocity = Vector3.zero;
        obj.rigidbody.angularVelocity = Vector3.zero;

        obj.transform.parent = truckTop.transform.parent;
        obj.transform.localPosition = new Vector3(0.2126064f, 0.3193999f, -0.02504677f);
        obj.transform.localEulerAngles = new Vector3(349.958f, 166.2262f, 116.7246f);
        obj.transform.parent = null;

        obj = cargoObjects[2];

        obj.rigidbody.velocity = Vector3.zero;
        obj.rigidbody.angularVelocity = Vector3.zero;

        obj.transform.parent = truckTop.transform.parent;
        obj.transform.localPosition = new Vector3(0.08277943f, 0.42336673f, -0.4989455f);
        obj.transform.localEulerAngles = new Vector3(283.9005f, 142.9592f, 173.0439f);
        obj.transform.parent = null;
    }
}
