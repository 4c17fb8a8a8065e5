/*
 * Each frame this script snaps the object to targetTransform's position. When faceForward is set,
 * it also copies the target's forward direction.
 */
using System;
using UnityEngine;

[Serializable]
public partial class FollowTransform : MonoBehaviour
{
    public Transform targetTransform;
    public bool faceForward;
    private Transform thisTransform;
    
    public FollowTransform()
    {
    }

    public override void Start()
    {
        // Update reads this cached field, so Start must run before the first Update.
        thisTransform = transform;
    }

    public override void Update()
    {
        thisTransform.position = targetTransform.position;
        if (faceForward)
        {
            thisTransform.forward = targetTransform.forward;
        }
    }

    public override void Main()
    {}
}
