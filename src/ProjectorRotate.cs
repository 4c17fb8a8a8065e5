/*
 * Spins the object about its local z axis at 100 degrees per second, scaled by frame time.
 */
using System;
using UnityEngine;

[Serializable]
public partial class ProjectorRotate : MonoBehaviour
{
    public ProjectorRotate()
    {
    }

    public override void Update()
    {
        Vector3 angles = transform.localEulerAngles;
        
        angles.z = transform.localEulerAngles.z + Time.deltaTime * 100;
        
        transform.localEulerAngles = angles;
    }

    public override void Main()
    {}
}
