/*
 * Every physics step, takes a "menu_env" object from the shared ObjectPool and places it at this
 * object's position, unrotated.
 */
using UnityEngine;

public class EnvionrmentGenerate : MonoBehaviour
{

    ObjectPool objectpooler;

    // Use this for initialization
    void Start()
    {


        objectpooler = ObjectPool.instance;

    }

    void FixedUpdate()
    {

        objectpooler.spawnFromPool("menu_env", transform.position, Quaternion.identity);

    }



}
