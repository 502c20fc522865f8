/*
 * Named object pools built in Awake. Each ObjectPool instantiates a fixed number of inactive
 * copies of its prefab under a holder object, and Spawn hands out the first inactive copy and
 * activates it, or returns null if the name is unknown or every copy is in use. Objects spawned
 * from the pool named "Piece" are also recorded in activeList, and Despawn removes objects tagged
 * "Piece" from it and deactivates them. For ninja and green-piece tags Despawn turns the object
 * off and on again, and it does nothing for any other tag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PoolManager : MonoBehaviour
{
    public List<Transform> activeList;
    public List<ObjectPool> pools;

    public static PoolManager Instance;
    void Awake()
    {

        if(PoolManager.Instance == null)
        {
            PoolManager.Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
        for(int i = 0; i<pools.Count; i++)
        {
            pools[i].InitializePool();
        }
    }

    public GameObject Spawn(string poolName)
    {
        ObjectPool pool = GetObjectPool(poolName);
        if(pool == null){return null;}

        GameObject poolObject = pool.GetNextObject();
        if(poolObject==null) {return null;}

        poolObject.SetActive(true);
        // activeList is filled by pool name here but emptied by tag in Despawn, so the Piece
        // prefab must carry the "Piece" tag to leave the list.
        if (poolName == "Piece") {
            activeList.Add (poolObject.transform);
        }
        return poolObject;
    }

    /// <summary>
    /// GetObjectPool returns null for an unknown name, so poolName must match an existing pool. The
    /// object is put into that pool's list, moved under its holder, then despawned.
    /// </summary>
    public void returnObjectToPool(string poolName, GameObject returninObject)
    {
        ObjectPool pool = GetObjectPool(poolName);
        pool.returnToPool(returninObject);
        Despawn(returninObject);
    }

    public GameObject Spawn(string poolName, Vector3 position, Quaternion rotation, bool setPosition=true, bool setRotation=true)
    {
        GameObject poolObject = Spawn(poolName);

        if(poolObject != null)
        {
            if(setPosition) {poolObject.transform.position = position;}
            if(setRotation) {poolObject.transform.rotation = rotation;}

            return poolObject;
        }

        return null;
    }

    /// <summary>
    /// Picks each coordinate independently in the given range, so the spawn point is uniform inside
    /// the box.
    /// </summary>
    public GameObject Spawn(string poolName, Vector3 minVector, Vector3 maxVector, Quaternion rotation)
    {
        float x = Random.Range(minVector.x, maxVector.x);
        float y = Random.Range(minVector.y, maxVector.y);
        float z = Random.Range(minVector.z, maxVector.z);

        Vector3 position = new Vector3(x, y, z);

        return Spawn(poolName, position, rotation);
    }


    public void Despawn(GameObject obj)
    {
        if (obj.CompareTag("Piece")) {
            activeList.Remove (obj.transform);
            obj.SetActive (false);
        }
        if (obj.CompareTag("Ninja"))
        {
            // The object ends up active. Turning it off and on runs its OnDisable and then its
            // OnEnable handlers, which reset state in components like Piece.
            obj.SetActive(false);
            obj.SetActive(true); //this little hack will prevent crash when despawning ninjas
        }

        if (obj.CompareTag("LittleGreenPiece") || obj.CompareTag("BigGreenPiece"))
        {
            obj.SetActive(false);
            obj.SetActive(true); //this little hack will prevent crash when despawning
        }
    }

    public void Despawn(GameObject obj, float delay)
    {
        // The delay runs as a coroutine on the PoolManager, so it only completes while this
        // component stays enabled.
        StartCoroutine(DespawnAfterDelay(obj, delay));
    }

    IEnumerator DespawnAfterDelay(GameObject obj, float delay)
    {
        yield return new WaitForSeconds(delay);
        Despawn(obj);
    }

    /// <summary>
    /// A linear, case-sensitive search; with duplicate names the first pool in the list wins.
    /// </summary>
    ObjectPool GetObjectPool(string poolName)
    {
        for(int i=0; i<pools.Count; i++)
        {
            if(pools[i].PoolName.Equals(poolName))
            {
                return pools[i];
            }
        }
        return null;
    }

    [System.Serializable]
    public class ObjectPool
    {

        public GameObject prefab;
        /// <summary>
        /// The pool never grows beyond this count; when all copies are active, GetNextObject
        /// returns null.
        /// </summary>
        public int maximumInstances;
        public string poolName;

        private List<GameObject> objectList;

        public int MaximumInstances
        {
            get {return maximumInstances;}
        }

        public string PoolName
        {
            get{return poolName;}
            set{poolName = value;}
        }

        public void InitializePool()
        {
            objectList = new List<GameObject>();
            // Every pool gets its own holder object named after the pool in brackets, which keeps
            // the pooled copies grouped in the hierarchy.
            GameObject poolHolder = new GameObject("[" + poolName + "]");

            for(int i=0; i<maximumInstances; i++)
            {
                GameObject poolObject = Instantiate(prefab);
                poolObject.SetActive(false);
                poolObject.transform.parent = poolHolder.transform;
                objectList.Add(poolObject);
            }
        }

        public GameObject GetNextObject()
        {
            for(int i=0; i<objectList.Count; i++)
            {
                // A copy counts as free whenever it is inactive in the hierarchy, so any code that
                // deactivates it returns it to use.
                if(!objectList[i].activeInHierarchy)
                {
                    return objectList[i];
                }
            }
            return null; //If none found, create new else where and call removeFromPool or returnToPool
        }

        public void removeFromPool(GameObject poolObject)
        {
            // Removing an object stops the pool from handing it out, but the object itself is not
            // destroyed.
            if(objectList.Contains(poolObject))
                objectList.Remove(poolObject);
        }

        public void returnToPool(GameObject poolObject)
        {
            if(!objectList.Contains(poolObject))
                objectList.Add(poolObject);
            // Places the object under the same parent as the pool's first object, normally the
            // pool's holder.
            poolObject.transform.parent = objectList[0].transform.parent;
        }
    }
}
