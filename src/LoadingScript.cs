/*
 * Keeps one loading overlay alive across scene loads and tracks interstitial ad state through the
 * static AdmobAdAgent events. The first instance hides the overlay in Awake and becomes instance.
 * Callers toggle the overlay with ShowLoadingScreen and HideLoadingScreen, while the ad callbacks
 * reset loadAd and adRecived.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingScript : MonoBehaviour {
    public bool loadAd = false;
    public bool adRecived = false;
	public Text LoadingText;
	public static LoadingScript instance;
    [SerializeField]
    Animator moonAnimator;
    [SerializeField]
    Animator shadowAnimator;
    [SerializeField]
    GameObject mainGameObj;
    [Header("This is IMP")]
    public int[] afterHowManyStarsToUnlock = new int[4];
    void Awake()
    {
        // Any later copy removes itself before it touches mainGameObj, so the existing overlay
        // keeps its state.
        if (instance)
        {
            Destroy(gameObject); return;
        }
        mainGameObj.SetActive(false);
        instance=this;
        DontDestroyOnLoad(this);
    }

    void OnEnable()
    {
        // These events are static, so OnDisable removes the handlers again; otherwise a disabled
        // or destroyed instance would stay referenced by them.
        AdmobAdAgent.OnLeaveApplicationInterstitial += HandleOnLeaveApplicationInterstitial;
        AdmobAdAgent.OnReceiveAdInterstitial += HandleOnReceiveAdInterstitial;
        AdmobAdAgent.OnDismissScreenInterstitial += HandleOnDismissScreenInterstitial;
        AdmobAdAgent.OnFailedToReceiveAdInterstitial += HandleOnFailedToReceiveAdInterstitial;
        AdmobAdAgent.OnReceiveAd += HandleOnReceiveAd;
    }
    
    
    void OnDisable()
    {
        AdmobAdAgent.OnLeaveApplicationInterstitial -= HandleOnLeaveApplicationInterstitial;
        AdmobAdAgent.OnReceiveAdInterstitial -= HandleOnReceiveAdInterstitial;
        AdmobAdAgent.OnDismissScreenInterstitial -= HandleOnDismissScreenInterstitial;
        AdmobAdAgent.OnFailedToReceiveAdInterstitial -= HandleOnFailedToReceiveAdInterstitial;
        AdmobAdAgent.OnReceiveAd -= HandleOnReceiveAd;
    }

    void HandleOnReceiveAd()
    {
    }

    void HandleOnFailedToReceiveAdInterstitial(string err)
    {
        Debug.Log("faild to load ad");
        // Every ad outcome (failure, dismissal or receipt) clears loadAd; receipt sets adRecived
        // and failure clears it.
        adRecived = false;
        loadAd = false;
    }

    void HandleOnDismissScreenInterstitial()
    {
        Debug.Log("dismmised ad");
        loadAd = false;
    }

    void HandleOnReceiveAdInterstitial()
    {
        Debug.Log("Ad Received");
        adRecived = true;
        loadAd = false;
    }

    void HandleOnLeaveApplicationInterstitial()
    {
        Debug.Log("HandleOnLeaveApplicationInterstitial");
    }
	// Use this for initialization
	void Start () {
		// Index 13 is the loading caption. LocalizedScript.instance must already be set, which
		// holds once its Awake has run before this Start.
		LoadingText.text=LocalizedScript.instance.getString (13);
    }
	
    public void HideLoadingScreen()
    {
        // Speed 0 freezes both animations while the overlay is hidden; ShowLoadingScreen restores
        // normal speed 1.
        moonAnimator.speed = 0;
        shadowAnimator.speed = 0;
        mainGameObj.SetActive(false);
    }
    public void ShowLoadingScreen()
    {
        mainGameObj.SetActive(true);
        moonAnimator.speed = 1;
        shadowAnimator.speed = 1;
    }
}
