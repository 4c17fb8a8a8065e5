using System;
using UnityEngine;

[Serializable]
public partial class menu : MonoBehaviour
{
    private GUITexture play;
    private GUITexture options;
    private GUITexture credits;
    private GUITexture help;
    private GUITexture exit;
    private GUITexture credi;
    private GUITexture credi2;
    private GUITexture close;
    /// <summary>
    /// cred selects the credits state: 0 shows the main buttons, 1 shows credi with close, 2 shows
    /// credi2 and close quits the application.
    /// </summary>
    public int cred;
    public int ExitFlag;
    private GUITexture bp;
    private GUITexture back;
    
    public menu()
    {
    }

    public override void Start()
    {
        // bp and back cover the full screen; bp is the fade-out overlay.
        bp.pixelInset = new Rect((float)0, (float)0, (float)Screen.width, (float)Screen.height);
        back.pixelInset = new Rect((float)0, (float)0, (float)Screen.width, (float)Screen.height);
        // Buttons scale with the screen: at 1920x1080 each is 800 by about 169 pixels.
        play.pixelInset = new Rect((float)0, (float)0, ((float)Screen.width / (float)2.4), ((float)Screen.height / (float)6.4));
        options.pixelInset = new Rect((float)0, (float)0, ((float)Screen.width / (float)2.4), ((float)Screen.height / (float)6.4));
        credits.pixelInset = new Rect((float)0, (float)0, ((float)Screen.width / (float)2.4), ((float)Screen.height / (float)6.4));
        help.pixelInset = new Rect((float)0, (float)0, ((float)Screen.width / (float)2.4), ((float)Screen.height / (float)6.4));
        exit.pixelInset = new Rect((float)0, (float)0, ((float)Screen.width / (float)2.4), ((float)Screen.height / (float)6.4));
        // close keeps a 4:1 shape from the height alone, about 675 by 169 at 1080 high.
        close.pixelInset = new Rect((float)0, (float)0, (((float)Screen.height / (float)6.4) * ((float)4)), ((float)Screen.height / (float)6.4));
        // Credits panels are 4:3 from the height, 1440 wide at 1080, shifted left by half their
        // width so they center on their position.
        credi.pixelInset = new Rect((((float)Screen.height * 1.333f) / (float)-2), (float)0, ((float)Screen.height * 1.333f), (float)Screen.height);
        credi2.pixelInset = new Rect((((float)Screen.height * 1.333f) / (float)-2), (float)0, ((float)Screen.height * 1.333f), (float)Screen.height);
    }

    public override void Update()
    {
        int _i_1 = 1;
        int _i_2 = 1;
        int _i_3 = 1;
        int _i_4 = 1;
        int _i_5 = 1;
        int _i_6 = 0;
        int _i_7 = 0;
        int _i_8 = 0;
        int _i_9 = 0;
        int _i_10 = 0;
        int _i_11 = 0;
        int _i_12 = 1;
        int _i_13 = 1;
        // Background blue rises 0.07 per second from the 0.3 set in Main, reaching 1.0 after 10 s.
        float _f_1 = (back.color.b + (Time.deltaTime * (float)0.07));
        Color _color_x_1;
        float _f_3;
        Color _color_x_4;
        Color _color_x_5;
        float _f_4;
        Color _color_x_7;
        float _f_5;
        Color _color_x_9;
        float _f_6;
        Color _color_x_11;
        float _f_7;
        Color _color_x_13;
        float _f_8;
        Color _color_x_15;
        float _f_9;
        Color _color_x_17;
        float _f_10;
        Color _color_x_19;
        float _f_11;
        Color _color_x_21;
        float _f_12;
        Color _color_x_23;
        Color _color_x_24;
        float _f_13;
        Color _color_x_25;
        Color _color_x_26;
        float _f_14;
        Color _color_x_27;
        Color _color_x_28;
        float _f_15;
        Color _color_x_29;
        Color _color_x_30;
        float _f_16;
        Color _color_x_31;
        Color _color_x_32;
        float _f_17;
        Color _color_x_33;
        Color _color_x_34;
        float _f_18;
        float _f_19;
        float _f_20;
        float _f_21;
        float _f_22;
    
        _color_x_1 = back.color;
        _color_x_1.b = _f_1;
        
        back.color = _color_x_1;
        
        // GetInt returns 0 for a missing key, so these defaults are written only on the first run.
        // 1.1 lies inside the upgrade sliders' range of 1 to 1.15.
        if ((PlayerPrefs.GetInt("start") == 0))
        {
            PlayerPrefs.SetInt("start", 1);
            PlayerPrefs.SetInt("level", 1);
            PlayerPrefs.SetFloat("jump_h", (float)1.1);
            PlayerPrefs.SetFloat("jump_d", (float)1.1);
            PlayerPrefs.SetFloat("accel", (float)1.1);
            PlayerPrefs.SetFloat("weight", (float)1.1);
        }
        
        // All buttons return to full alpha each frame, so the 0.3 press highlight shows only while
        // the button is held.
        _i_1 = 1;
        _f_4 = (float)_i_1;
        _color_x_7 = play.color;
        _color_x_7.a = _f_4;
        
        play.color = _color_x_7;
        _i_2 = 1;
        _f_6 = (float)_i_2;
        _color_x_11 = options.color;
        _color_x_11.a = _f_6;
        
        options.color = _color_x_11;
        _i_3 = 1;
        _f_8 = (float)_i_3;
        _color_x_15 = credits.color;
        _color_x_15.a = _f_8;
        
        credits.color = _color_x_15;
        _i_4 = 1;
        _f_10 = (float)_i_4;
        _color_x_19 = help.color;
        _color_x_19.a = _f_10;
        
        help.color = _color_x_19;
        _i_5 = 1;
        _f_12 = (float)_i_5;
        _color_x_23 = exit.color;
        _color_x_23.a = _f_12;
        
        exit.color = _color_x_23;
        // GetMouseButton is true on every held frame, so these branches repeat while held;
        // requiring cred 0 blocks them while credits are open.
        if ((Input.GetMouseButton(0) && (cred == 0)))
        {
            if (play.HitTest(Input.mousePosition))
            {
                // Play does not load directly: setting bp to 0.1 starts the fade below, which
                // loads level select. Holding keeps resetting it to 0.1, so the fade advances only
                // after release.
                _f_13 = (float)0.3;
                _color_x_25 = play.color;
                _color_x_25.a = _f_13;
                
                play.color = _color_x_25;
                _f_14 = (float)0.1;
                _color_x_26 = bp.color;
                _color_x_26.a = _f_14;
                
                bp.color = _color_x_26;
            }
            
            if (exit.HitTest(Input.mousePosition))
            {
                audio.Play();
                _f_15 = (float)0.3;
                _color_x_27 = exit.color;
                _color_x_27.a = _f_15;
                
                exit.color = _color_x_27;
                Application.Quit();
            }
            
            if (help.HitTest(Input.mousePosition))
            {
                audio.Play();
                _f_16 = (float)0.3;
                _color_x_28 = help.color;
                _color_x_28.a = _f_16;
                
                help.color = _color_x_28;
                // The help button opens the scene named 1.
                Application.LoadLevel("1");
            }
            
            if (options.HitTest(Input.mousePosition))
            {
                audio.Play();
                _f_3 = (float)0.3;
                _color_x_5 = options.color;
                _color_x_5.a = _f_3;
                
                options.color = _color_x_5;
                Application.LoadLevel("upgrade");
            }
            
            if (credits.HitTest(Input.mousePosition))
            {
                audio.Play();
                _f_5 = (float)0.3;
                _color_x_9 = credits.color;
                _color_x_9.a = _f_5;
                
                credits.color = _color_x_9;
                cred = 1;
            }
        }
        
        // Closing credits returns to state 0, which hides close and both panels below.
        if (((((Input.GetMouseButton(0) && (cred == 1)) && close.HitTest(Input.mousePosition))) && true))
        {
            audio.Play();
            _f_17 = (float)0.3;
            _color_x_29 = credits.color;
            _color_x_29.a = _f_17;
            
            credits.color = _color_x_29;
            cred = 0;
        }
        
        // In state 2 the close button also quits.
        if (((((Input.GetMouseButton(0) && (cred == 2)) && close.HitTest(Input.mousePosition))) && true))
        {
            audio.Play();
            _f_18 = (float)0.3;
            _color_x_30 = credits.color;
            _color_x_30.a = _f_18;
            
            credits.color = _color_x_30;
            cred = 0;
            Application.Quit();
        }
        
        if ((cred == 0))
        {
            _i_6 = 0;
            _f_19 = (float)_i_6;
            _color_x_31 = close.color;
            _color_x_31.a = _f_19;
            
            close.color = _color_x_31;
            _i_7 = 0;
            _f_20 = (float)_i_7;
            _color_x_32 = credi.color;
            _color_x_32.a = _f_20;
            
            credi.color = _color_x_32;
            _i_8 = 0;
            _f_21 = (float)_i_8;
            _color_x_33 = close.color;
            _color_x_33.a = _f_21;
            
            close.color = _color_x_33;
            _i_9 = 0;
            _f_22 = (float)_i_9;
            _color_x_34 = credi2.color;
            _color_x_34.a = _f_22;
            
            credi2.color = _color_x_34;
        }
        else if ((cred == 1))
        {
            _i_10 = 1;
            _f_7 = (float)_i_10;
            _color_x_13 = close.color;
            _color_x_13.a = _f_7;
            
            close.color = _color_x_13;
            _i_11 = 0;
            // credi is shown half transparent at 0.49 alpha.
            _f_9 = ((float)_i_11 + (float)0.49);
            _color_x_17 = credi.color;
            _color_x_17.a = _f_9;
            
            credi.color = _color_x_17;
        }
        
        if ((cred == 2))
        {
            _i_12 = 1;
            _f_11 = (float)_i_12;
            _color_x_21 = close.color;
            _color_x_21.a = _f_11;
            
            close.color = _color_x_21;
            _i_13 = 1;
            _f_13 = (float)_i_13;
            _color_x_24 = credi2.color;
            _color_x_24.a = _f_13;
            
            credi2.color = _color_x_24;
        }
        
        // Alpha 0 means no fade is running. The fade rises 0.5 per second; from 0.1 it passes 0.5
        // after 0.8 s and level select loads.
        if ((bp.color.a > 0))
        {
            _f_3 = (bp.color.a + ((float)0.5 * Time.deltaTime));
            _color_x_4 = bp.color;
            _color_x_4.a = _f_3;
            
            bp.color = _color_x_4;
            if ((bp.color.a > 0.5f))
            {
                Application.LoadLevel("levels");
            }
        }
    }

    public override void Main()
    {
        // Start and Update need every one of these names present in the scene; bp starts
        // transparent so no fade runs until play is pressed.
        play = GameObject.Find("play").guiTexture;
        options = GameObject.Find("options").guiTexture;
        credits = GameObject.Find("credits").guiTexture;
        help = GameObject.Find("help").guiTexture;
        exit = GameObject.Find("exit").guiTexture;
        credi = GameObject.Find("credi").guiTexture;
        credi2 = GameObject.Find("credi2").guiTexture;
        close = GameObject.Find("close").guiTexture;
        bp = GameObject.Find("bp").guiTexture;
        
        int _i_1 = 0;
        float _f_1 = (float)_i_1;
        Color _color_x_1 = bp.color;
        _color_x_1.a = _f_1;
        
        bp.color = _color_x_1;
        back = GameObject.Find("back").guiTexture;
        float _f_2 = (float)0.3;
        Color _color_x_2 = back.color;
        _color_x_2.b = _f_2;
        
        back.color = _color_x_2;
    }
}
