/*
 * Keeps preallocated, inactive copies of prefabs grouped by tag and hands them out in rotation.
 * Start builds one queue per Pool entry. spawnFromPool takes the front object, activates and
 * places it, then pushes it back onto the end, so objects are reused in order even while still on
 * screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class ObjectPool : MonoBehaviour
{
    public static ObjectPool instance;

    [System.Serializable]
    public class Pool{
        public string tag;
        public GameObject prafab;
        public int size;
    }

    public List<Pool> pools;
    public Dictionary<string, Queue<GameObject>> poolDictionary;

    /// <summary>
    /// Set in Awake so other scripts can reach instance in their Start. poolDictionary itself only
    /// exists after this Start runs.
    /// </summary>
    private void Awake()
    {
        instance = this;


    }

    void Start()
    {
        poolDictionary = new Dictionary<string, Queue<GameObject>>();

        foreach (Pool pool in pools)
        {
            Queue<GameObject> objectPool = new Queue<GameObject>();
            for (int i = 0; i < pool.size; i++)
            {
                GameObject obj = Instantiate(pool.prafab);
                obj.SetActive(false);
                objectPool.Enqueue(obj);

            }
            // Dictionary.Add throws on a repeated key, so every Pool needs a distinct tag.
            poolDictionary.Add(pool.tag, objectPool);
        }
    }
    public GameObject spawnFromPool(string tag, Vector3 position, Quaternion rotation)
    {

        if (!poolDictionary.ContainsKey(tag))
        {
            Debug.LogWarning("pool with tag" + tag + "doesn exit");
            return null;
        }
        // Dequeue throws if the pool was built with size 0. With size 3, the fourth spawn returns
        // the first object again, moved to the new position.
        GameObject objectToSpawn = poolDictionary[tag].Dequeue();

        objectToSpawn.SetActive(true);
        objectToSpawn.transform.position = position;
        objectToSpawn.transform.rotation = rotation;

        poolDictionary[tag].Enqueue(objectToSpawn);

        return objectToSpawn;
    }
}
