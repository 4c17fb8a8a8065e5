/*
 * Acts as a trigger zone that reacts to two colliders by name. A barrelOil object is darkened and
 * its FireOn flag is set. The hero stops running, s3's sound plays, and a full-screen hit overlay
 * flashes and then fades out. Main finds the hero, the overlay and s3, and hides the overlay;
 * Start and Update dereference hit, so it must be found first.
 */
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
        hit.pixelInset = new Rect((float)0, (float)0, (float)Screen.width, (float)Screen.height);
    }

    public override void Update()
    {
        Color color;
        
        if (hit.color.a > 0)
        {
            color = hit.color;
            
            // Alpha drops 0.25 per second, so a 0.9 flash fades out in about 3.6 seconds.
            color.a = hit.color.a - 0.25f * Time.deltaTime;
            hit.color = color;
        }
    }

    public override void OnTriggerEnter(Collider other)
    {
        Color color;
        
        // The match is on the collider's object name, not on a tag.
        if ((((UnityEngine.Object)other.gameObject.collider).name == "barrelOil"))
        {
            other.gameObject.renderer.material.SetColor("_Color", new Color(0.13f, 0.13f, 0.13f));
            ((FireOn)other.gameObject.GetComponent(typeof(FireOn))).FireB = true;
        }
        
        if ((((UnityEngine.Object)other.gameObject.collider).name == "hero"))
        {
            ((HeroController)heros.GetComponent(typeof(HeroController))).run = false;
            s3.audio.Play();
            color = hit.color;
            color.a = 0.9f;
            hit.color = color;
        }
    }

    public override void Main()
    {
        Color color;
        
        heros = GameObject.Find("hero");
        hit = GameObject.Find("hit").guiTexture;
        
        color = hit.color;
        
        color.a = 0;
        hit.color = color;
        
        s3 = GameObject.Find("s3");
    }
}
