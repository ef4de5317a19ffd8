/*
 * Holds empty survey and offer-wall handlers, a toast helper that calls an Android Java plugin,
 * and a handler that hides the object it is given.
 */
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;

public class FreeDiamonds : MonoBehaviour {
	public FreeDiamonds () {
	}

	public void ShowPollfishSurveyDiamonds(){
	}

	public void ShowFyberOfferwallDiamonds(){
	}

	public void makeToast(string toast,int length){
		using(AndroidJavaObject toastExample = new AndroidJavaObject("com.nevzatarman.unityextras.UnityExtras"))
		{
			toastExample.Call("makeToast",toast,length);
		}
	}

	public void OnClickHideFunction(GameObject hide){
		hide.SetActive (false);
	}


		
}
