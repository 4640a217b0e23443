using UnityEngine;
using UnityEngine.UI;

public class SkipVideo : MonoBehaviour {

    public Text subtitleTxt;
    public Text skipText;


	// Use this for initialization
	void Start () {
        skipText.text = LocalizedScript.instance.getString(26);//SKIP VIDEO
	}
	
	// Update is called once per frame
	void Update () {
		if(!Application.isLoadingLevel){
			LoadingScript.instance.HideLoadingScreen();
		}
	}

    public void SkipToLevelOne() {

        Camera.main.GetComponent<AudioSource>().Stop();
        Camera.main.transform.parent.GetComponent<Animator>().speed=0f;
		LoadingScript.instance.ShowLoadingScreen();
		Application.LoadLevelAsync(1);
        subtitleTxt.text = string.Empty;
       
    }

    public void changeTxt(int value) {
        subtitleTxt.text = LocalizedScript.instance.getString(value).ToUpper();
    }

    public void makeItNull() {
        subtitleTxt.text = string.Empty;
    }

}
