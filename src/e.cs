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
	public virtual  void  Start (){ showwindow=false; }
	public virtual  void  Update (){}
	public virtual  void  OnGUI (){ bool flag1 =true;
Rect windowRect =new Rect((float)0,(float)(0),(float)(Screen.width),(float)(Screen.height));
 GUI.skin=hud1;
 if((showwindow==flag1))
   {windowRect=GUI.Window((int)0,(Rect)windowRect,new GUI.WindowFunction(DoMyWindow),"","loading");}

  if(((Car )GameObject.Find ("Car").GetComponent (typeof(Car))).clear==true)
   {GUI.Label(new Rect((float)(Screen.width/72*18),(float)(Screen.height/15),(float)(Screen.width/24*13),(float)(Screen.height/20*17)),"","mainbg");
    PlayerPrefs.SetInt("crash",1);
    if((Application.loadedLevel!=11))
      { if(GUI.Button(new Rect((float)(Screen.width/144*62),(float)(Screen.height/20*4),(float)(Screen.width/4),(float)(Screen.height/10*2)),"","nextlevel"))
         {  showwindow=true;
          Application.LoadLevel((int)((Application.loadedLevel+1)));
		}
			
					}
					else{
		      if(GUI.Button(new Rect((float)(Screen.width/144*62),(float)(Screen.height/20*4),(float)(Screen.width/4),(float)(Screen.height/10*2)),"","level10clear"))
			         {   showwindow=true;
           
             Application.LoadLevel((int)(Application.loadedLevel));
            		}

					}
				
				if(GUI.Button(new Rect((float)(Screen.width/144*62),(float)(Screen.height/10*4),(float)(Screen.width/4),(float)(Screen.height/10*2)),"","moregames"))
				    {
				      Application.OpenURL("http://games.example/");
					}
	
	
	 	  if(GUI.Button(new Rect((float)(Screen.width/144*62),(float)(Screen.height/10*6),(float)(Screen.width/4),(float)(Screen.height/100*18)),"","android"))
				    {Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.dinoparking");}
	
	
  }
	

	if(((Car )GameObject.Find ("Car").GetComponent (typeof(Car))).lostObj==true || ((Car )GameObject.Find ("Car").GetComponent (typeof(Car))).crashed==true || ((Car )GameObject.Find ("Car").GetComponent (typeof(Car))).outOfTime==true)
    {PlayerPrefs.SetInt("crash",1);
	GUI.Label(new Rect((float)(Screen.width/72*18),(float)(Screen.height/15),(float)(Screen.width/24*13),(float)(Screen.height/20*17)),"","mainbglose");
	     if(GUI.Button(new Rect((float)(Screen.width/144*62),(float)(Screen.height/20*4),(float)(Screen.width/4),(float)(Screen.height/10*2)),"","restar"))
				    {showwindow=true;
				     Application.LoadLevel((int)(Application.loadedLevel));}
	  if(GUI.Button(new Rect((float)(Screen.width/144*62),(float)(Screen.height/10*4),(float)(Screen.width/4),(float)(Screen.height/10*2)),"","moregames"))
				    {
				      Application.OpenURL("http://games.example/");
					}
	
	
	 	  if(GUI.Button(new Rect((float)(Screen.width/144*62),(float)(Screen.height/10*6),(float)(Screen.width/4),(float)(Screen.height/100*18)),"","android"))
				    {Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.dinoparking");}
	     }
	 }
 public virtual  void  DoMyWindow ( int windowID  ){}
	public virtual  void  Main (){}
}
