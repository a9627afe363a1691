using UnityEngine;

public class AlphaST : MonoBehaviour {

	//We need to import two types of sprite kits. Rather than using them individually, it is easier for us to give it to the two simultaneously.
	UISprite th; 
	tk2dAnimatedSprite tth;
	
	
	Color thcolr; //Declare the color variable
	
	void Start () { //When initialization 
		if(gameObject.GetComponent("UISprite") != null){ //If the UISprite is not empty, it means it is th
			th = (UISprite)gameObject.GetComponent("UISprite"); //Then set th to UISprite 
			
			thcolr = th.color; //Set the th color value
		}
		// Checked only without a UISprite, so if both kits are present the colour comes from
		// the UISprite, the one that is faded.
		else if(gameObject.GetComponent("tk2dAnimatedSprite") != null){ //If the tk2dAnimatedSprite is not empty, it means it is tth
			tth = (tk2dAnimatedSprite)gameObject.GetComponent("tk2dAnimatedSprite"); //Then set tth to tk2dAnimatedSprite
			
			thcolr = tth.color; //Set the thcolor value
		}
	}
	
	public void turnAlpha(float from,float to,float time){ //Fade the transparency
		
		// iTween calls the method named "opd" on this GameObject every update with the tweened
		// value, so renaming opd silently stops the fade.
		iTween.ValueTo(gameObject,iTween.Hash("from",from,"to",to,"time",time,"onupdate","opd","EaseType","easeInOutQuad")); //Call the time function for gradient changes 
		 
	}
	
	void opd(float val){ //Receive value
		
		// UISprite wins when both are set; only one sprite is faded. Alpha from the tween replaces
		// the original alpha.
		if(th != null){ //If the th is not empty
			th.color = new Color(thcolr.r,thcolr.g,thcolr.b,val);
			
		}else if(tth != null){ //If the tth is not empty
			tth.color = new Color(thcolr.r,thcolr.g,thcolr.b, val);
		}
		
	}
}
