/*
 * Spawns the arrow prefab once at the object found at "/Jerboa and Tail/Jerboa", parents it to
 * this object, and each frame keeps it on that object while pointing it at this one.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class ArrowFollower : MonoBehaviour
{
    public GameObject arrow;
    private Transform jerboa;
    private GameObject instance;
    public ArrowFollower()
    {
    }
    public virtual void Start()
    {
        jerboa = GameObject.Find("/Jerboa and Tail/Jerboa").transform;
        instance = (GameObject)Instantiate(arrow, jerboa.position, Quaternion.identity);
        instance.transform.parent = transform;
    }
    public virtual void Update()
    {
        instance.transform.position = jerboa.position;
        // Using the arrow's own y keeps the look target level, so the arrow turns only around its
        // vertical axis.
        instance.transform.LookAt(new Vector3(transform.position.x, instance.transform.position.y, transform.position.z));
    }
    public virtual void Main()
    {
    }
}
