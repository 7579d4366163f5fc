using UnityEngine;
using System.Collections;

public class OnPressSellnumUp : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
	
	}
	
	void OnPress(bool Pressed){
		if(Pressed){
			// Holding the button repeats the step after a one second delay.
			StartCoroutine(Press());
		}else{
			// Releasing stops the repeat.
			StopAllCoroutines();
		}
	}
	
	IEnumerator Press(){
		yield return new WaitForSeconds(1);
		while (true) {
			// While held, the count rises by about 20 per second (one step every 0.05 s).
			yield return new WaitForSeconds(0.05f);
			ShowSell.Instance().SellNumUp(null);
		}
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
