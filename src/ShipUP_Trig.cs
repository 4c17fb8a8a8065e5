using System;
using UnityEngine;

[Serializable]
public partial class ShipUP_Trig : MonoBehaviour
{
    public Color clr;
    private GameObject heros;
    private GUITexture hit;
    private GameObject s3;
    
    public ShipUP_Trig()
    {
    }

    public override void Start()
    {
        // Stretches the flash overlay over the whole screen.
        hit.pixelInset = new Rect((float)0, (float)0, (float)Screen.width, (float)Screen.height);
    }

    public override void Update()
    {
        float _f_1 = 0;
        float _f_2;
        Color _color_x_1;
        
        // Fades the flash at 0.25 alpha per second; from 0.9 it is gone after 3.6 s.
        if ((hit.color.a > _f_1))
        {
            _f_2 = (hit.color.a - ((float)0.25 * Time.deltaTime));
            _color_x_1 = hit.color;
            
            _color_x_1.a = _f_2;
            hit.color = _color_x_1;
        }
    }

    public override void OnTriggerEnter(Collider other)
    {
        float _y_1 = (float)0.13;
        float _b_1 = (float)0.13;
        float _f_1 = (float)0.9;
        Color _color_x_2;
        
        // Matches on the collider's object name. The barrel must carry a FireOn component, which
        // is armed here and ignites from its own Update.
        if ((((UnityEngine.Object)other.gameObject.collider).name == "barrelOil"))
        {
            other.gameObject.renderer.material.SetColor("_Color", new Color((float)0.13, _y_1, _b_1));
            ((FireOn)other.gameObject.GetComponent(typeof(FireOn))).FireB = true;
        }
        
        // Hero contact stops running, plays the s3 sound and raises the flash to 0.9 alpha.
        if ((((UnityEngine.Object)other.gameObject.collider).name == "hero"))
        {
            ((HeroController)heros.GetComponent(typeof(HeroController))).run = false;
            s3.audio.Play();
            _color_x_2 = hit.color;
            _color_x_2.a = _f_1;
            hit.color = _color_x_2;
        }
    }

    public override void Main()
    {
        float _f_1 = 0;
        Color _color_x_1;
        
        // Start, Update and OnTriggerEnter all depend on these lookups; the flash starts hidden at
        // alpha 0.
        heros = GameObject.Find("hero");
        hit = GameObject.Find("hit").guiTexture;
        
        _color_x_1 = hit.color;
        
        _color_x_1.a = _f_1;
        hit.color = _color_x_1;
        
        s3 = GameObject.Find("s3");
    }
}
