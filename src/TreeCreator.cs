/*
 * Places pooled GameObjects at the world positions of a Unity terrain's painted tree instances,
 * one pool per tree prototype index 0 to 3. At Start, each pool array is filled from the children
 * of its root object, and then SetPosition moves one pooled object onto every tree instance.
 * SetPosition uses the shared counters m1 to m4 twice: first to count instances per prototype,
 * then as the next free slot in each array. FixedUpdate2 recycles objects that are farther than
 * maxDistance from the car onto unoccupied tree positions near it. CreateTrees instantiates a
 * fresh prefab per instance instead of using the pools.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class TreeCreator : MonoBehaviour {

    /// <summary>
    /// Used only by FixedUpdate2, which multiplies it by 1.5 on every axis, so a scale of 2 gives a
    /// localScale of (3, 3, 3).
    /// </summary>
    public float scale = 1.0f;
    public GameObject obj1root;
    public GameObject obj2root;
    public GameObject obj3root;
    public GameObject obj4root;
    /// <summary>
    /// Slot order follows the root's child order, and SetPosition assigns instances to slots in
    /// terrain order, so each array needs at least as many slots as that prototype has instances.
    /// </summary>
    public GameObject[] obj1Array;
    public GameObject[] obj2Array;
    public GameObject[] obj3Array;
    public GameObject[] obj4Array;

    public Camera cam;
    public GameObject car;

    public Terrain ter;
    private bool test;
    private int obj1Last;
    private int obj2Last;
    private int obj3Last;
    private int obj4Last;
    /// <summary>
    /// FixedUpdate2 places trees within this distance of the car and treats pooled objects beyond
    /// it as free for reuse.
    /// </summary>
    public float maxDistance = 100;

    /// <summary>
    /// Per-prototype counters: totals after SetPosition's first pass, then reset and reused as the
    /// next slot index.
    /// </summary>
    private int m1;
    private int m2;
    private int m3;
    private int m4;
    private int treeType;

    /// <summary>
    /// Prefabs chosen by CreateTrees for prototype indices 0 to 3 respectively.
    /// </summary>
    public GameObject treePrefab1;
    public GameObject treePrefab2;
    public GameObject treePrefab3;
    public GameObject treePrefab4;
    public GameObject fakeTreePrefab1;

    // Use this for initialization
    void Start () {
        // The arrays must be filled before SetPosition indexes into them.
        startPosition(obj1Array, obj1root);
        startPosition(obj2Array, obj2root);
        startPosition(obj3Array, obj3root);
        startPosition(obj4Array, obj4root);
        SetPosition();
    }

    /// <summary>
    /// Copies children in transform order; children past the array length are skipped but still
    /// counted, so the logged number is the total child count, and slots with no matching child
    /// keep their inspector values.
    /// </summary>
    private void startPosition(GameObject[] objects, GameObject root) {
        int i = 0;
        foreach (Transform child in root.transform) {
            if(i<objects.Length)
                objects[i] = child.gameObject;
            i++;

        }
        Debug.Log("test "+i);
    }
    // Update is called once per frame
    void Update () {
		
    }

    /// <summary>
    /// Returns the first object, in array order, farther than maxDistance from the car, or null
    /// when every object is within range.
    /// </summary>
    private GameObject findFreeObject(int index, GameObject[] objects)
    {
        foreach (GameObject obj in objects)
        {
            float distanceOut = Vector3.Distance(car.transform.position, obj.transform.position);
            if (distanceOut > maxDistance)
            {
                return obj;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns false as soon as any pooled object already sits at the target; Unity's Vector3
    /// equality is approximate, so tiny float differences still count as a match.
    /// </summary>
    private bool checkFreePositon(Vector3 targetPosition, GameObject[] objects)
    {
        foreach (GameObject obj in objects)
        {
            if (obj.transform.position == targetPosition)
            {
                return false;
            }
        }
        return true;
    }

    private void SetPosition()
    {
        // First pass only counts instances per prototype; any index outside 0 to 3 is logged as an
        // error.
        foreach (TreeInstance tree in ter.terrainData.treeInstances)
        {
            treeType = tree.prototypeIndex;
            if (treeType == 0)
            {
                m1++;
            }
            else if (treeType == 1)
            {
                m2++;
            }
            else if (treeType == 2)
            {
                m3++;
            }
            else if (treeType == 3)
            {
                m4++;
            }
            else
            {
                Debug.Log("tree error");
            }
        }
        Debug.Log("m1 "+ m1+ " m2 "+ m2+ " m3 "+ m3+ " m4 "+ m4);
        // Resetting lets the second pass reuse the counters as slot indices into each array.
        m1 = 0;
        m2 = 0;
        m3 = 0;
        m4 = 0;
        foreach (TreeInstance tree in ter.terrainData.treeInstances)
        {
            treeType = tree.prototypeIndex;
            if (treeType == 0)
            {
                // Terrain tree positions are normalized 0 to 1, so each axis is scaled by the
                // terrain size and offset by the terrain's position; for example x 0.25 with size
                // 1000 and terrain x -500 gives 0.25 * 1000 - 500 = -250.
                Vector3 position = new Vector3(tree.position.x * ter.terrainData.size.x + ter.transform.position.x, tree.position.y * ter.terrainData.size.y + ter.transform.position.y, tree.position.z * ter.terrainData.size.z + ter.transform.position.z);
                // The nth instance of prototype 0 takes obj1Array[n], so the third such tree moves
                // obj1Array[2].
                GameObject obj = obj1Array[m1];
                obj.transform.position = position;
                m1++;
            }
            else if(treeType == 1)
            {
                Vector3 position = new Vector3(tree.position.x * ter.terrainData.size.x + ter.transform.position.x, tree.position.y * ter.terrainData.size.y + ter.transform.position.y, tree.position.z * ter.terrainData.size.z + ter.transform.position.z);
                GameObject obj = obj2Array[m2];
                obj.transform.position = position;
                m2++;
            }
            else if (treeType == 2)
            {
                Vector3 position = new Vector3(tree.position.x * ter.terrainData.size.x + ter.transform.position.x, tree.position.y * ter.terrainData.size.y + ter.transform.position.y, tree.position.z * ter.terrainData.size.z + ter.transform.position.z);
                GameObject obj = obj3Array[m3];
                obj.transform.position = position;
                m3++;
            }
            else if (treeType == 3)
            {
                Vector3 position = new Vector3(tree.position.x * ter.terrainData.size.x + ter.transform.position.x, tree.position.y * ter.terrainData.size.y + ter.transform.position.y, tree.position.z * ter.terrainData.size.z + ter.transform.position.z);
                GameObject obj = obj4Array[m4];
                obj.transform.position = position;
                m4++;
            }
        }
    }

    /// <summary>
    /// For every tree instance within maxDistance of the car, moves a distant pooled object of the
    /// same prototype onto it, unless an object is already there.
    /// </summary>
    void FixedUpdate2()
    {
        
        foreach (TreeInstance tree in ter.terrainData.treeInstances)
        {
            Vector3 position = new Vector3(tree.position.x * ter.terrainData.size.x + ter.transform.position.x, tree.position.y * ter.terrainData.size.y + ter.transform.position.y, tree.position.z * ter.terrainData.size.z + ter.transform.position.z);
            float distanceOut = Vector3.Distance(car.transform.position, position);
            if (distanceOut < maxDistance)
            {
                treeType = tree.prototypeIndex;
                if (treeType == 0)
                {
                    // Skipping occupied positions keeps a nearby tree from pulling a second object
                    // onto itself on later calls.
                    if (checkFreePositon(position, obj1Array))
                    {
                        // Reuses the first object that is out of range; when none is free the tree
                        // stays empty until one moves out of range.
                        GameObject tempModel = findFreeObject(0, obj1Array);
                        if (tempModel)
                        {
                            tempModel.transform.position = position;
                            // Recycled objects also get their scale reset, unlike those placed by
                            // SetPosition.
                            tempModel.transform.localScale = new Vector3(scale * 1.5f, scale * 1.5f, scale * 1.5f);
                        }
                    }

                }
                else if (treeType == 1)
                {
                    if (checkFreePositon(position, obj2Array))
                    {
                        GameObject tempModel = findFreeObject(0, obj2Array);
                        if (tempModel)
                        {
                            tempModel.transform.position = position;
                            tempModel.transform.localScale = new Vector3(scale * 1.5f, scale * 1.5f, scale * 1.5f);
                        }
                    }
                }
                else if (treeType == 2)
                {
                    if (checkFreePositon(position, obj3Array))
                    {
                        GameObject tempModel = findFreeObject(0, obj3Array);
                        if (tempModel)
                        {
                            tempModel.transform.position = position;
                            tempModel.transform.localScale = new Vector3(scale * 1.5f, scale * 1.5f, scale * 1.5f);
                        }
                    }
                }
                else if (treeType == 3)
                {
                    if (checkFreePositon(position, obj4Array))
                    {
                        GameObject tempModel = findFreeObject(0, obj4Array);
                        if (tempModel)
                        {
                            tempModel.transform.position = position;
                            tempModel.transform.localScale = new Vector3(scale * 1.5f, scale * 1.5f, scale * 1.5f);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Spawns one new object per tree instance at its world position with no rotation, using the
    /// same normalized-to-world conversion as SetPosition; unknown prototype indices are only
    /// logged.
    /// </summary>
    void CreateTrees(Terrain terrain)
    {
        foreach (TreeInstance tree in terrain.terrainData.treeInstances)
        {
            Vector3 position = new Vector3(tree.position.x * terrain.terrainData.size.x + terrain.transform.position.x, tree.position.y * terrain.terrainData.size.y + terrain.transform.position.y, tree.position.z * terrain.terrainData.size.z + terrain.transform.position.z);
            if (tree.prototypeIndex == 0)
            {
                Instantiate(treePrefab1, position, Quaternion.identity);
            }
            else if(tree.prototypeIndex == 1)
            {
                Instantiate(treePrefab2, position, Quaternion.identity);
            }
            else if(tree.prototypeIndex == 2)
            {
                Instantiate(treePrefab3, position, Quaternion.identity);
            }
            else if(tree.prototypeIndex == 3)
            {
                Instantiate(treePrefab4, position, Quaternion.identity);
            }
            else
            {
                Debug.Log("tree error");
            }

            
        }
    }

    /// <summary>
    /// Logs every GameObject returned by FindObjectsOfType that is active in the hierarchy.
    /// </summary>
    void GetAllObjectsInScene()
    {
        UnityEngine.Object[] objectsInScene = UnityEngine.Object.FindObjectsOfType(typeof(GameObject));

        foreach (GameObject obj in objectsInScene)
        {
            // activeInHierarchy is false if the object or any parent is inactive.
            if (obj.activeInHierarchy)
                Debug.Log(obj);
        }
    }
}
