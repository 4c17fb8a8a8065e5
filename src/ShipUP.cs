using System;
using UnityEngine;

[Serializable]
public partial class ShipUP : MonoBehaviour
{
    private float t;
    private int tb;
    
    public ShipUP()
    {
    }

    public override void Update()
    {
        float _f_1 = 0;
        Vector3 _vector_x;
        
        // Forces yaw to zero every frame so the ship keeps a fixed heading.
        _vector_x = transform.eulerAngles;
        _vector_x.y = _f_1;
        transform.eulerAngles = _vector_x;
        // t grows 10 per second, so a step happens about every 0.5 s; tb alternates a 0.1 move
        // down and a 0.1 move up, one full bob per second.
        t += (Time.deltaTime * 10);
        if ((t > 5))
        {
            
            if ((tb == 0))
            {
                transform.Translate(Vector3.up * (-0.1f));
            }
            else
            {
                transform.Translate(Vector3.up * 0.1f);
            }
            
            tb = (1 - tb);
            t = 0;
        }
    }

    public override void Main()
    {}
}
