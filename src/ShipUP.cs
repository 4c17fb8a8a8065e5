/*
 * Pins the object's world yaw to zero every frame and bobs it 0.1 units down, then up, in turns.
 */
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
        Vector3 angles;
        
        angles = transform.eulerAngles;
        angles.y = 0;
        transform.eulerAngles = angles;
        // t grows by 10 per second, so the step passes 5 after about half a second; tb flips
        // between 0 and 1 to alternate the direction.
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
