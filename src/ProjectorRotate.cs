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
        // Spins 100 degrees per second around local z, about 1.7 degrees a frame at 60 fps.
        var _f_1 = (transform.localEulerAngles.z + (Time.deltaTime * 100));
        var _vector2_x = transform.localEulerAngles;
        
        _vector2_x.z = _f_1;
        
        transform.localEulerAngles = _vector2_x;
    }

    public override void Main()
    {}
}
