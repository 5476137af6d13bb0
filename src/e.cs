/*
 * Draws an end-of-round overlay on every GUI pass, chosen by flags read from the Car component on
 * the object named "Car". When clear is set it shows a win panel whose first button loads the next
 * scene, or reloads the current one at level index 11. It also shows two buttons that open
 * external pages. When lostObj, crashed or outOfTime is set it shows a lose panel with a restart
 * button and the same two link buttons. Pressing a load button sets showwindow, which makes a
 * full-screen "loading" window draw on later passes.
 */
using System;
using UnityEngine;

[Serializable]
public class e : MonoBehaviour
{
	public GUISkin hud1;
	public int nextlevel;
	public string url;
	public string urlAndroid;
	public int x1 =50;
	public bool showwindow ;
	/// <summary>
	/// Resetting showwindow here keeps the loading window hidden when the scene starts.
	/// </summary>
	public virtual  void  Start (){ showwindow=false; }
	public virtual  void  Update (){}
	public virtual  void  OnGUI (){
// The rect is a local rebuilt on each pass, so any position returned by GUI.Window is discarded on
// the next pass.
Rect windowRect =new Rect(0,0,Screen.width,Screen.height);
 GUI.skin=hud1;
 // DoMyWindow draws nothing, so only the "loading" style background shows, covering the screen.
 if(showwindow)
   {windowRect=GUI.Window(0,windowRect,DoMyWindow,"","loading");}

  if(GameObject.Find ("Car").GetComponent<Car>().clear==true)
   {GUI.Label(new Rect(Screen.width/72*18,Screen.height/15,Screen.width/24*13,Screen.height/20*17),"","mainbg");
    // This write repeats on every GUI pass for as long as the win panel is showing.
    PlayerPrefs.SetInt("crash",1);
    // Level index 11 is the only case that reloads instead of advancing, using the "level10clear"
    // style.
    if((Application.loadedLevel!=11))
      { if(GUI.Button(new Rect(Screen.width/144*62,Screen.height/20*4,Screen.width/4,Screen.height/10*2),"","nextlevel"))
         {  showwindow=true;
          Application.LoadLevel(Application.loadedLevel+1);
		}
			
					}
					else{
		      if(GUI.Button(new Rect(Screen.width/144*62,Screen.height/20*4,Screen.width/4,Screen.height/10*2),"","level10clear"))
			         {   showwindow=true;
           
             Application.LoadLevel(Application.loadedLevel);
            		}

					}
				
				// The buttons share an x and stack downward. With a height of 720 their tops are
				// 144, 288 and 432, each 144 tall, so they touch.
				if(GUI.Button(new Rect(Screen.width/144*62,Screen.height/10*4,Screen.width/4,Screen.height/10*2),"","moregames"))
				    {
				      Application.OpenURL("http://games.example/");
					}
	
	
	 	  // This last button is height/100*18 tall, for example 720/100*18=126, slightly shorter
	 	  // than the two above.
	 	  if(GUI.Button(new Rect(Screen.width/144*62,Screen.height/10*6,Screen.width/4,Screen.height/100*18),"","android"))
				    {Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.dinoparking");}
	
	
  }
	

	// The component is looked up once per flag. If clear and a failure flag are both true, both
	// panels draw, and this one draws later in the pass.
	if(GameObject.Find ("Car").GetComponent<Car>().lostObj==true || GameObject.Find ("Car").GetComponent<Car>().crashed==true || GameObject.Find ("Car").GetComponent<Car>().outOfTime==true)
    {PlayerPrefs.SetInt("crash",1);
	GUI.Label(new Rect(Screen.width/72*18,Screen.height/15,Screen.width/24*13,Screen.height/20*17),"","mainbglose");
	     if(GUI.Button(new Rect(Screen.width/144*62,Screen.height/20*4,Screen.width/4,Screen.height/10*2),"","restar"))
				    {showwindow=true;
				     Application.LoadLevel(Application.loadedLevel);}
	  if(GUI.Button(new Rect(Screen.width/144*62,Screen.height/10*4,Screen.width/4,Screen.height/10*2),"","moregames"))
				    {
				      Application.OpenURL("http://games.example/");
					}
	
	
	 	  if(GUI.Button(new Rect(Screen.width/144*62,Screen.height/10*6,Screen.width/4,Screen.height/100*18),"","android"))
				    {Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.dinoparking");}
	     }
	 }
 /// <summary>
 /// Window callback for GUI.Window id 0; its empty body adds no controls.
 /// </summary>
 public virtual  void  DoMyWindow ( int windowID  ){}
	public virtual  void  Main (){}
}
