/*
 * Runs a level-select screen: it looks up its GUI textures by object name, sizes them from the
 * screen resolution, fades out a cover image, and then turns clicks into scene loads. Main must
 * run before Start and Update, because both use the fields it fills. Each frame, Update fades the
 * cover, handles clicks once the fade has finished, dims level buttons beyond the saved progress
 * and, after a level is picked, swaps the menu buttons for a loading image.
 */
using UnityEngine;

[System.Serializable]
public class LevelSelect : MonoBehaviour
{
private GUITexture stage_1;
private GUITexture ar_l;
private GUITexture ar_r;
private GUITexture mm;
private GUITexture ug;
private GUITexture load;
/// <summary>
/// Set to 1 when a level button is pressed, and never cleared here; while it is 1, Update shows the
/// loading image and hides the menu and upgrade buttons.
/// </summary>
private int loading;
private GUITexture bpx;

private GUITexture n1;
private GUITexture n2;
private GUITexture n3;
private GUITexture n4;
private GUITexture n5;
private GUITexture n6;
private GUITexture n7;
private GUITexture n8;
private GUITexture n9;
private GUITexture n10;
private GUITexture n11;
private GUITexture n12;
private GUITexture n13;
private GUITexture n14;
private GUITexture n15;
private GUITexture n16;
private GUITexture n17;
private GUITexture n18;

/// <summary>
/// Chooses the block of scene indices a level button loads: 1 maps button K to scene K, and 2 maps
/// it to scene K+18.
/// </summary>
private int stage=1;
/// <summary>
/// Highest level reached, as read from PlayerPrefs in Main; it decides which buttons the stage 1
/// block in Update dims.
/// </summary>
private int level;

/// <summary>
/// Color is a struct, so the alpha is changed on a copy and the copy is written back.
/// </summary>
private static void SetAlpha(GUITexture texture, float alpha){
       Color color=texture.color;
       color.a=alpha;
       texture.color=color;
   }

public void Main(){
       stage_1=GameObject.Find("stage_1").guiTexture;
       ar_l=GameObject.Find("ar_l").guiTexture;
       ar_r=GameObject.Find("ar_r").guiTexture;
       mm=GameObject.Find("main_menu").guiTexture;
       ug=GameObject.Find("upgrade").guiTexture;
       load=GameObject.Find("loading").guiTexture;
       // The cover image starts at 0.55 alpha and fades to zero in Update, and clicks are ignored
       // until it reaches zero.
       bpx=GameObject.Find("bpx").guiTexture;
       SetAlpha(bpx,0.55f);
       n1=GameObject.Find("n1").guiTexture;
       n2=GameObject.Find("n2").guiTexture;
       n3=GameObject.Find("n3").guiTexture;
       n4=GameObject.Find("n4").guiTexture;
       n5=GameObject.Find("n5").guiTexture;
       n6=GameObject.Find("n6").guiTexture;
       n7=GameObject.Find("n7").guiTexture;
       n8=GameObject.Find("n8").guiTexture;
       n9=GameObject.Find("n9").guiTexture;
       n10=GameObject.Find("n10").guiTexture;
       n11=GameObject.Find("n11").guiTexture;
       n12=GameObject.Find("n12").guiTexture;
       n13=GameObject.Find("n13").guiTexture;
       n14=GameObject.Find("n14").guiTexture;
       n15=GameObject.Find("n15").guiTexture;
       n16=GameObject.Find("n16").guiTexture;
       n17=GameObject.Find("n17").guiTexture;
       n18=GameObject.Find("n18").guiTexture;
       // PlayerPrefs.GetInt returns 0 when the key is absent, so on a first run every button from
       // n2 to n18 is dimmed.
       level=PlayerPrefs.GetInt("level");
   }

public void Start(){   
// The cover and the stage background are stretched over the whole screen, e.g. a 1920x1080 rect on
// a 1920x1080 display.
bpx.pixelInset=new Rect(0,0,Screen.width,Screen.height);
       stage_1.pixelInset=new Rect(0,0,Screen.width,Screen.height);
      
       
       // A negative x offset places the right arrow left of its anchor, so its right edge sits on
       // that point; at height 600 the rect is (-60, 0, 60, 60). The division is integer, so
       // 1080/10 gives 108.
       ar_r.pixelInset=new Rect(Screen.height/-10,0,Screen.height/10,Screen.height/10);
       ar_l.pixelInset=new Rect(0,0,Screen.height/10,Screen.height/10);
       
       
       // Each level button is an eighth of the width and about 3/16 of the height; on a 1920x1080
       // screen that is 240 by about 202.5.
       n1.pixelInset=new Rect(0,0,Screen.width/8,Screen.height/5.333f);
        n2.pixelInset=new Rect(0,0,Screen.width/8,Screen.height/5.333f);
       n3.pixelInset=new Rect(0,0,Screen.width/8,Screen.height/5.333f);
       n4.pixelInset=new Rect(0,0,Screen.width/8,Screen.height/5.333f);
       n5.pixelInset=new Rect(0,0,Screen.width/8,Screen.height/5.333f);
       n6.pixelInset=new Rect(0,0,Screen.width/8,Screen.height/5.333f);
       n7.pixelInset=new Rect(0,0,Screen.width/8,Screen.height/5.333f);
       n8.pixelInset=new Rect(0,0,Screen.width/8,Screen.height/5.333f);
       n9.pixelInset=new Rect(0,0,Screen.width/8,Screen.height/5.333f);
       n10.pixelInset=new Rect(0,0,Screen.width/8,Screen.height/5.333f);
        n11.pixelInset=new Rect(0,0,Screen.width/8,Screen.height/5.333f);
       n12.pixelInset=new Rect(0,0,Screen.width/8,Screen.height/5.333f);
       n13.pixelInset=new Rect(0,0,Screen.width/8,Screen.height/5.333f);
       n14.pixelInset=new Rect(0,0,Screen.width/8,Screen.height/5.333f);
       n15.pixelInset=new Rect(0,0,Screen.width/8,Screen.height/5.333f);
       n16.pixelInset=new Rect(0,0,Screen.width/8,Screen.height/5.333f);
       n17.pixelInset=new Rect(0,0,Screen.width/8,Screen.height/5.333f);
       n18.pixelInset=new Rect(0,0,Screen.width/8,Screen.height/5.333f);
// The main-menu, upgrade and loading images share one size, e.g. 800 by 168.75 on 1920x1080.
mm.pixelInset=new Rect(0,0,Screen.width/2.4f,Screen.height/6.4f);
       ug.pixelInset=new Rect(0,0,Screen.width/2.4f,Screen.height/6.4f);
       load.pixelInset=new Rect(0,0,Screen.width/2.4f,Screen.height/6.4f);
   }

public void Update() {

// The alpha drops by half a unit per second, so 0.55 takes about 1.1 s. The last step can go below
// zero, and the else branch then clamps it to exactly 0, which the click test below needs.
if(bpx.color.a>0){
SetAlpha(bpx,bpx.color.a-Time.deltaTime*5/10);
}else{
SetAlpha(bpx,0);
}


// GetMouseButton is true on every frame the button is held, not only on the first one, so these
// tests run for as long as the press lasts.
if(Input.GetMouseButton(0))if(bpx.color.a==0){
       // Only buttons above 0.3 alpha respond; buttons dimmed to 0.2 further down fail this test.
       // The pressed button shrinks from width/8 to width/10 to show the press. At stage 1 it then
       // loads scene 1, and at stage 2 it loads scene 19.
       if(n1.HitTest(Input.mousePosition))if(n1.color.a>0.3){
                   audio.Play();
                    n1.pixelInset=new Rect(0,0,Screen.width/10,Screen.height/6.66f);
                   loading=1;
               if(stage==1)Application.LoadLevel(1);
               if(stage==2)Application.LoadLevel(19);
       }
        // Same pattern as n1: scene 2 at stage 1, or scene 20 at stage 2.
        if(n2.HitTest(Input.mousePosition))if(n2.color.a>0.3){
                   audio.Play();
                    n2.pixelInset=new Rect(0,0,Screen.width/10,Screen.height/6.66f);
                   loading=1;
               if(stage==1)Application.LoadLevel(2);
               if(stage==2)Application.LoadLevel(20);
       }
        if(n3.HitTest(Input.mousePosition))if(n3.color.a>0.3){
                   audio.Play();
                    n3.pixelInset=new Rect(0,0,Screen.width/10,Screen.height/6.66f);
                  loading=1;
               if(stage==1)Application.LoadLevel(3);
               if(stage==2)Application.LoadLevel(21);
       }
        if(n4.HitTest(Input.mousePosition))if(n4.color.a>0.3){
                   audio.Play();
                    n4.pixelInset=new Rect(0,0,Screen.width/10,Screen.height/6.66f);
                    loading=1;
               if(stage==1)Application.LoadLevel(4);
               if(stage==2)Application.LoadLevel(22);
       }
        if(n5.HitTest(Input.mousePosition))if(n5.color.a>0.3){
                   audio.Play();
                    n5.pixelInset=new Rect(0,0,Screen.width/10,Screen.height/6.66f);
                    loading=1;
               if(stage==1)Application.LoadLevel(5);
               if(stage==2)Application.LoadLevel(23);
       }
        if(n6.HitTest(Input.mousePosition))if(n6.color.a>0.3){
                   audio.Play();
                    n6.pixelInset=new Rect(0,0,Screen.width/10,Screen.height/6.66f);
                    loading=1;
               if(stage==1)Application.LoadLevel(6);
               if(stage==2)Application.LoadLevel(24);
       }
        if(n7.HitTest(Input.mousePosition))if(n7.color.a>0.3){
                   audio.Play();
                    n7.pixelInset=new Rect(0,0,Screen.width/10,Screen.height/6.66f);
                                  loading=1;
               if(stage==1)Application.LoadLevel(7);
               if(stage==2)Application.LoadLevel(25);
       }
        if(n8.HitTest(Input.mousePosition))if(n8.color.a>0.3){
                   audio.Play();
                    n8.pixelInset=new Rect(0,0,Screen.width/10,Screen.height/6.66f);
                    loading=1;
               if(stage==1)Application.LoadLevel(8);
               if(stage==2)Application.LoadLevel(26);
       }
        if(n9.HitTest(Input.mousePosition))if(n9.color.a>0.3){
                   audio.Play();
                    n9.pixelInset=new Rect(0,0,Screen.width/10,Screen.height/6.66f);
                    loading=1;
               if(stage==1)Application.LoadLevel(9);
               if(stage==2)Application.LoadLevel(27);
       }
        // Button n10 loads scene 10 at stage 1, or scene 28 at stage 2 (10 + 18).
        if(n10.HitTest(Input.mousePosition))if(n10.color.a>0.3){
                   audio.Play();
                    n10.pixelInset=new Rect(0,0,Screen.width/10,Screen.height/6.66f);
                                  loading=1;
               if(stage==1)Application.LoadLevel(10);
               if(stage==2)Application.LoadLevel(28);
       }
        if(n11.HitTest(Input.mousePosition))if(n11.color.a>0.3){
                   audio.Play();
                    n11.pixelInset=new Rect(0,0,Screen.width/10,Screen.height/6.66f);
                                  loading=1;
               if(stage==1)Application.LoadLevel(11);
               if(stage==2)Application.LoadLevel(29);
       }
        if(n12.HitTest(Input.mousePosition))if(n12.color.a>0.3){
                   audio.Play();
                    n12.pixelInset=new Rect(0,0,Screen.width/10,Screen.height/6.66f);
                    loading=1;
               if(stage==1)Application.LoadLevel(12);
               if(stage==2)Application.LoadLevel(30);
       }
        if(n13.HitTest(Input.mousePosition))if(n13.color.a>0.3){
                   audio.Play();
                    n13.pixelInset=new Rect(0,0,Screen.width/10,Screen.height/6.66f);
                    loading=1;
               if(stage==1)Application.LoadLevel(13);
               if(stage==2)Application.LoadLevel(31);
       }
        if(n14.HitTest(Input.mousePosition))if(n14.color.a>0.3){
                   audio.Play();
                    n14.pixelInset=new Rect(0,0,Screen.width/10,Screen.height/6.66f);
                    loading=1;
               if(stage==1)Application.LoadLevel(14);
               if(stage==2)Application.LoadLevel(32);
       }
        if(n15.HitTest(Input.mousePosition))if(n15.color.a>0.3){
                   audio.Play();
                    n15.pixelInset=new Rect(0,0,Screen.width/10,Screen.height/6.66f);
                    loading=1;
               if(stage==1)Application.LoadLevel(15);
               if(stage==2)Application.LoadLevel(33);
       }
        if(n16.HitTest(Input.mousePosition))if(n16.color.a>0.3){
                   audio.Play();
                    n16.pixelInset=new Rect(0,0,Screen.width/10,Screen.height/6.66f);
                    loading=1;
               if(stage==1)Application.LoadLevel(16);
               if(stage==2)Application.LoadLevel(34);
       }
        if(n17.HitTest(Input.mousePosition))if(n17.color.a>0.3){
                   audio.Play();
                    n17.pixelInset=new Rect(0,0,Screen.width/10,Screen.height/6.66f);
                   loading=1;
               if(stage==1)Application.LoadLevel(17);
               if(stage==2)Application.LoadLevel(35);
       }
        // The last button loads scene 18 at stage 1, or scene 36 at stage 2, which completes the
        // 18-scene offset between the two stages.
        if(n18.HitTest(Input.mousePosition))if(n18.color.a>0.3){
                   audio.Play();
                    n18.pixelInset=new Rect(0,0,Screen.width/10,Screen.height/6.66f);
                     loading=1;
               if(stage==1)Application.LoadLevel(18);
               if(stage==2)Application.LoadLevel(36);
       }
       // The menu and upgrade buttons have no alpha check, so they respond as soon as the cover
       // has faded. They load scenes by name rather than by index, and drop to 0.3 alpha as press
       // feedback.
       if(mm.HitTest(Input.mousePosition)){
           audio.Play();

           SetAlpha(mm,0.3f);
           Application.LoadLevel("menu");
       }
       if(ug.HitTest(Input.mousePosition)){
           audio.Play();

           SetAlpha(ug,0.3f);
           Application.LoadLevel("upgrade");
       }
   }

if(stage==1){
if(level<2)SetAlpha(n2,0.2f);else SetAlpha(n2,0.5f);
if(level<3)SetAlpha(n3,0.2f);
if(level<4)SetAlpha(n4,0.2f);
if(level<5)SetAlpha(n5,0.2f);
if(level<6)SetAlpha(n6,0.2f);
if(level<7)SetAlpha(n7,0.2f);
if(level<8)SetAlpha(n8,0.2f);
if(level<9)SetAlpha(n9,0.2f);
if(level<10)SetAlpha(n10,0.2f);
if(level<11)SetAlpha(n11,0.2f);
if(level<12)SetAlpha(n12,0.2f);
if(level<13)SetAlpha(n13,0.2f);
if(level<14)SetAlpha(n14,0.2f);
if(level<15)SetAlpha(n15,0.2f);
if(level<16)SetAlpha(n16,0.2f);
if(level<17)SetAlpha(n17,0.2f);
if(level<18)SetAlpha(n18,0.2f);
}
// Runs after the click handling in the same frame, so the frame in which a level is picked already
// shows the loading image at full alpha with the other two buttons hidden.
if(loading==1){
       SetAlpha(mm,0);
       SetAlpha(ug,0);
       SetAlpha(load,1);
   }
   }
}
