/*
 * Runs an upgrade screen where four sliders edit jump height, jump distance, acceleration and
 * weight, each ranging from 1 to 1.15. Main loads the four values from PlayerPrefs and hides the
 * bp overlay. Clicking main_menu saves all four, dims the button and starts the bp fade, which
 * loads the menu scene once it passes half opacity.
 */
using System;
using UnityEngine;

[Serializable]
public partial class upgrade : MonoBehaviour
{
    private GUITexture maino;
    private GUITexture accelerate;
    private GUITexture jump_distance;
    private GUITexture jump_height;
    public float JumpHeight;
    public float JumpDistance;
    public float Acceleration;
    public float WeightValue;
    private GUITexture weight;
    private GUITexture main_menu;
    private GUITexture bp;
    
    public upgrade()
    {
    }

    public override void Start()
    {
        // The button matches the main menu's size; the four stat icons are width/9.6 wide, so 800
        // pixels gives about 83.
        main_menu.pixelInset = new Rect((float)0, (float)0, ((float)Screen.width / (float)2.4), ((float)Screen.height / (float)6.4));
        maino.pixelInset = new Rect((float)0, (float)0, (float)Screen.width, (float)Screen.height);
        bp.pixelInset = new Rect((float)0, (float)0, (float)Screen.width, (float)Screen.height);
        weight.pixelInset = new Rect((float)0, (float)0, ((float)Screen.width / (float)9.6), ((float)Screen.height / (float)6.4));
        accelerate.pixelInset = new Rect((float)0, (float)0, ((float)Screen.width / (float)9.6), ((float)Screen.height / (float)6.4));
        jump_distance.pixelInset = new Rect((float)0, (float)0, ((float)Screen.width / (float)9.6), ((float)Screen.height / (float)6.4));
        jump_height.pixelInset = new Rect((float)0, (float)0, ((float)Screen.width / (float)9.6), ((float)Screen.height / (float)6.4));
    }

    public override void OnGUI()
    {
        // Sliders start just right of the icons at width/9.6. Screen.height / 4 and Screen.width /
        // 2 divide as integers before the cast, so a height of 481 gives 120. The other rows sit
        // at height/2.5, /1.8 and /1.42, so a height of 480 gives 192, about 267 and about 338.
        JumpHeight = GUI.HorizontalSlider(new Rect(((float)Screen.width / (float)9.6), (float)(Screen.height / 4), (float)(Screen.width / 2), (float)(Screen.height / 10)), JumpHeight, (float)1, (float)1.15);
        JumpDistance = GUI.HorizontalSlider(new Rect(((float)Screen.width / (float)9.6), ((float)Screen.height / (float)2.5), (float)(Screen.width / 2), (float)(Screen.height / 10)), JumpDistance, (float)1, (float)1.15);
        Acceleration = GUI.HorizontalSlider(new Rect(((float)Screen.width / (float)9.6), ((float)Screen.height / (float)1.8), (float)(Screen.width / 2), (float)(Screen.height / 10)), Acceleration, (float)1, (float)1.15);
        WeightValue = GUI.HorizontalSlider(new Rect(((float)Screen.width / (float)9.6), ((float)Screen.height / (float)1.42), (float)(Screen.width / 2), (float)(Screen.height / 10)), WeightValue, (float)1, (float)1.15);
    }

    public override void Update()
    {
        Color color;
        
        // While the mouse is held over main_menu, this block runs every frame, saving the values
        // and setting bp to 0.05.
        if ((Input.GetMouseButton(0) && main_menu.HitTest(Input.mousePosition)))
        {
            audio.Play();
            color = main_menu.color;
            color.a = 0.35f;
            
            main_menu.color = color;
            PlayerPrefs.SetFloat("jump_h", JumpHeight);
            PlayerPrefs.SetFloat("jump_d", JumpDistance);
            PlayerPrefs.SetFloat("accel", Acceleration);
            PlayerPrefs.SetFloat("weight", WeightValue);
            color = bp.color;
            color.a = 0.05f;
            
            bp.color = color;
        }
        
        // From 0.05, bp gains 0.5 per second and passes 0.5 after about 0.9 seconds, then the menu
        // scene loads.
        if ((bp.color.a > 0))
        {
            color = bp.color;
            color.a = bp.color.a + 0.5f * Time.deltaTime;
            
            bp.color = color;
            if ((bp.color.a > 0.5f))
            {
                Application.LoadLevel("menu");
            }
        }
    }

    public override void Main()
    {
        // Each name must match a scene object with a GUITexture, because Start and Update
        // dereference these fields.
        maino = GameObject.Find("maino").guiTexture;
        accelerate = GameObject.Find("accelerate").guiTexture;
        jump_distance = GameObject.Find("jump_distance").guiTexture;
        jump_height = GameObject.Find("jump_height").guiTexture;
        weight = GameObject.Find("weight").guiTexture;
        main_menu = GameObject.Find("main_menu").guiTexture;
        bp = GameObject.Find("bp").guiTexture;
        
        Color color = bp.color;
        // bp starts transparent, so the fade waits for a click.
        color.a = 0;
        
        bp.color = color;
        // GetFloat returns 0 for a key that was never written, which lies below the sliders'
        // range; the menu's first-run block writes 1.1 for each key.
        JumpHeight = PlayerPrefs.GetFloat("jump_h");
        JumpDistance = PlayerPrefs.GetFloat("jump_d");
        Acceleration = PlayerPrefs.GetFloat("accel");
        WeightValue = PlayerPrefs.GetFloat("weight");
    }
}
