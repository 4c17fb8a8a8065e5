/*
 * Runs a main menu built from GUITexture buttons. Main finds each texture by name and hides the bp
 * fade overlay; Start sizes the textures to the screen; Update handles held mouse clicks every
 * frame. cred chooses the panel: 0 is the button list, 1 shows the credi panel, and 2 shows
 * credi2, whose close button quits. Play starts the bp fade, which loads the levels scene; the
 * other buttons load a scene, quit or open credits at once.
 */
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
    /// 0 shows the buttons, 1 the credits, 2 the credi2 panel; this class only sets 0 or 1, but the
    /// field is public.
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
        bp.pixelInset = new Rect((float)0, (float)0, (float)Screen.width, (float)Screen.height);
        back.pixelInset = new Rect((float)0, (float)0, (float)Screen.width, (float)Screen.height);
        // Buttons are 1/2.4 of the width by 1/6.4 of the height, so 800x480 gives about 333x75.
        play.pixelInset = new Rect((float)0, (float)0, ((float)Screen.width / (float)2.4), ((float)Screen.height / (float)6.4));
        options.pixelInset = new Rect((float)0, (float)0, ((float)Screen.width / (float)2.4), ((float)Screen.height / (float)6.4));
        credits.pixelInset = new Rect((float)0, (float)0, ((float)Screen.width / (float)2.4), ((float)Screen.height / (float)6.4));
        help.pixelInset = new Rect((float)0, (float)0, ((float)Screen.width / (float)2.4), ((float)Screen.height / (float)6.4));
        exit.pixelInset = new Rect((float)0, (float)0, ((float)Screen.width / (float)2.4), ((float)Screen.height / (float)6.4));
        // close takes its size from the height alone at 4:1, so a 480-pixel height gives 300x75.
        close.pixelInset = new Rect((float)0, (float)0, (((float)Screen.height / (float)6.4) * ((float)4)), ((float)Screen.height / (float)6.4));
        // The credit panels are 4:3 by height and are shifted left by half their width to center
        // on the texture's position; a 480 height gives about 640 wide at x -320.
        credi.pixelInset = new Rect((((float)Screen.height * 1.333f) / (float)-2), (float)0, ((float)Screen.height * 1.333f), (float)Screen.height);
        credi2.pixelInset = new Rect((((float)Screen.height * 1.333f) / (float)-2), (float)0, ((float)Screen.height * 1.333f), (float)Screen.height);
    }

    public override void Update()
    {
        Color color;
    
        color = back.color;
        // Blue rises 0.07 per second from the 0.3 set in Main, with no cap here.
        color.b = back.color.b + Time.deltaTime * 0.07f;
        
        back.color = color;
        
        // PlayerPrefs.GetInt returns 0 for a missing key, so these defaults are written only on
        // the first run. 1.1 lies inside the upgrade sliders' 1 to 1.15 range.
        if ((PlayerPrefs.GetInt("start") == 0))
        {
            PlayerPrefs.SetInt("start", 1);
            PlayerPrefs.SetInt("level", 1);
            PlayerPrefs.SetFloat("jump_h", (float)1.1);
            PlayerPrefs.SetFloat("jump_d", (float)1.1);
            PlayerPrefs.SetFloat("accel", (float)1.1);
            PlayerPrefs.SetFloat("weight", (float)1.1);
        }
        
        // Alpha is reset to full every frame, so the 0.3 dim set below shows only on frames where
        // the button is held.
        color = play.color;
        color.a = 1;
        
        play.color = color;
        color = options.color;
        color.a = 1;
        
        options.color = color;
        color = credits.color;
        color.a = 1;
        
        credits.color = color;
        color = help.color;
        color.a = 1;
        
        help.color = color;
        color = exit.color;
        color.a = 1;
        
        exit.color = color;
        // GetMouseButton stays true while held, so these checks repeat every frame of a press, and
        // only while cred is 0.
        if ((Input.GetMouseButton(0) && (cred == 0)))
        {
            if (play.HitTest(Input.mousePosition))
            {
                color = play.color;
                color.a = 0.3f;
                
                play.color = color;
                // Raising bp above 0 starts the fade at the end of Update that loads levels.
                color = bp.color;
                color.a = 0.1f;
                
                bp.color = color;
            }
            
            if (exit.HitTest(Input.mousePosition))
            {
                audio.Play();
                color = exit.color;
                color.a = 0.3f;
                
                exit.color = color;
                Application.Quit();
            }
            
            if (help.HitTest(Input.mousePosition))
            {
                audio.Play();
                color = help.color;
                color.a = 0.3f;
                
                help.color = color;
                Application.LoadLevel("1");
            }
            
            if (options.HitTest(Input.mousePosition))
            {
                audio.Play();
                color = options.color;
                color.a = 0.3f;
                
                options.color = color;
                Application.LoadLevel("upgrade");
            }
            
            if (credits.HitTest(Input.mousePosition))
            {
                audio.Play();
                color = credits.color;
                color.a = 0.3f;
                
                credits.color = color;
                // Once cred is 1, the button checks above stop and only close responds.
                cred = 1;
            }
        }
        
        // Close on the credits panel returns to the button list.
        if (Input.GetMouseButton(0) && cred == 1 && close.HitTest(Input.mousePosition))
        {
            audio.Play();
            color = credits.color;
            color.a = 0.3f;
            
            credits.color = color;
            cred = 0;
        }
        
        // On panel 2, close also quits the application.
        if (Input.GetMouseButton(0) && cred == 2 && close.HitTest(Input.mousePosition))
        {
            audio.Play();
            color = credits.color;
            color.a = 0.3f;
            
            credits.color = color;
            cred = 0;
            Application.Quit();
        }
        
        // cred 0 makes close and both credit panels fully transparent.
        if ((cred == 0))
        {
            color = close.color;
            color.a = 0;
            
            close.color = color;
            color = credi.color;
            color.a = 0;
            
            credi.color = color;
            color = close.color;
            color.a = 0;
            
            close.color = color;
            color = credi2.color;
            color.a = 0;
            
            credi2.color = color;
        }
        else if ((cred == 1))
        {
            // cred 1 shows close fully and credi at 0.49 alpha; credi2 keeps whatever alpha it
            // had.
            color = close.color;
            color.a = 1;
            
            close.color = color;
            color = credi.color;
            color.a = 0.49f;
            
            credi.color = color;
        }
        
        if ((cred == 2))
        {
            // cred 2 shows close and credi2 fully; credi is left unchanged.
            color = close.color;
            color.a = 1;
            
            close.color = color;
            color = credi2.color;
            color.a = 1;
            
            credi2.color = color;
        }
        
        // Once above 0, bp gains 0.5 alpha per second; from 0.1 it passes 0.5 after about 0.8
        // seconds and loads levels.
        if ((bp.color.a > 0))
        {
            color = bp.color;
            color.a = bp.color.a + 0.5f * Time.deltaTime;
            
            bp.color = color;
            if ((bp.color.a > 0.5f))
            {
                Application.LoadLevel("levels");
            }
        }
    }

    public override void Main()
    {
        // Each name must match a scene object that has a GUITexture, because Start and Update
        // dereference these fields.
        play = GameObject.Find("play").guiTexture;
        options = GameObject.Find("options").guiTexture;
        credits = GameObject.Find("credits").guiTexture;
        help = GameObject.Find("help").guiTexture;
        exit = GameObject.Find("exit").guiTexture;
        credi = GameObject.Find("credi").guiTexture;
        credi2 = GameObject.Find("credi2").guiTexture;
        close = GameObject.Find("close").guiTexture;
        bp = GameObject.Find("bp").guiTexture;
        
        Color color = bp.color;
        // bp starts transparent, so the fade in Update stays idle until play is clicked.
        color.a = 0;
        
        bp.color = color;
        back = GameObject.Find("back").guiTexture;
        color = back.color;
        // back's blue starts at 0.3, and Update raises it from there.
        color.b = 0.3f;
        
        back.color = color;
    }
}
