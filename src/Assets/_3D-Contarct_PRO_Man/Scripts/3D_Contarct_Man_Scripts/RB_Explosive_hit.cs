/*
 * Keeps the rigidbody kinematic except for two seconds after each collision, so physics can move
 * it only briefly when it is struck.
 */
using System;
using UnityEngine;

[Serializable]
public class RB_Explosive_hit : MonoBehaviour
{
    public virtual void Start()
    {
        GetComponent<Rigidbody>().isKinematic = true;
    }

    public virtual void Update()
    {
    }

    public virtual void OnCollisionEnter(Collision collision)
    {
        GetComponent<Rigidbody>().isKinematic = false;
        // Invoke looks up KinematicOn by its name string, so renaming that method stops the body
        // from freezing again.
        Invoke("KinematicOn", 2);
    }

    public virtual void KinematicOn()
    {
        GetComponent<Rigidbody>().isKinematic = true;
    }
}
