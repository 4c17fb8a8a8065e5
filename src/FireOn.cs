/*
 * Once FireB is set and this object's collider is not a trigger, this script turns on the Fire
 * emitter and then disables itself, so it fires only once.
 */
using System;
using UnityEngine;

[Serializable]
public partial class FireOn : MonoBehaviour
{
    public bool FireB;
    public GameObject Fire;
    
    public FireOn()
    {
    }

    public override void Update()
    {
        if ((FireB && (!base.collider.isTrigger)))
        {
            Fire.particleEmitter.emit = true;
            ((FireOn)GetComponent(typeof(FireOn))).enabled = false;
        }
    }

    public override void Main()
    {}
}
