/*
 * Blinks this object's SkinnedMeshRenderer every 0.2 s while the static oparega flag is set; O
 * toggles the flag, and other classes set it too.
 */
using UnityEngine;

public class paredal : MonoBehaviour {
	public static bool oparega;
	bool operaP;
	void Start () {
		operaP=false;
		oparega=false;
	}
	
	void Update () {
	
		if(Input.GetKeyDown(KeyCode.O))
		{
			oparega=!oparega;
		}
		// operaP ensures the blink loop starts once; after that disableM and enableM re-invoke
		// each other until oparega clears.
		if(oparega  && !operaP )
		{
			disableM();
			operaP=true;
		}

		// On each frame oparega is false, pending invokes are cancelled and the mesh is forced
		// visible.
		if(!oparega)
		{
			CancelInvoke();
			enableM();
			operaP=false;
		}
	
	
	}

	void disableM()
	{
		GetComponent<SkinnedMeshRenderer>().enabled=false;
		if(oparega )
			Invoke("enableM",0.2F);
	}
	void enableM()
	{
		GetComponent<SkinnedMeshRenderer>().enabled=true;
		if(oparega)
			Invoke("disableM",0.2F);
	}
}
