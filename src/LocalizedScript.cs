using UnityEngine;

public class LocalizedScript : MonoBehaviour {
	public static LocalizedScript instance;
	// Use this for initialization
	void Awake () {
        
        
        if (instance) {
			Destroy (this.gameObject);
			return;
		}

        
        PlayerPrefs.SetInt("PrevLevel",0);
        FlurryAnalytics.Instance().LogEvent("FoolMoon Started");
        instance = this;
		DontDestroyOnLoad (this);
	}

	[SerializeField]
	string[] English;
    [SerializeField]
    [Space(5)]
    string[] Germany;
	[SerializeField]
	[Space(5)]
	string[] Portuguese;
    [SerializeField]
    [Space(5)]
    string[] China_Simplified;
    [SerializeField]
    [Space(5)]
    string[] China_Traditional;
    [SerializeField]
    [Space(5)]
    string[] Japanese;
    [SerializeField]
    [Space(5)]
    string[] Korean;
    [SerializeField]
    [Space(5)]
    string[] Spanish;
    [SerializeField]
    [Space(5)]
    string[] Dutch;

    [SerializeField]
    [Space(5)]
    string[] French;

    [SerializeField]
    [Space(5)]
    string[] Italian;

    [SerializeField]
    [Space(5)]
    string[] Danish;

    [SerializeField]
    [Space(5)]
    string[] Finnish;

    [SerializeField]
    [Space(5)]
    string[] Malay;

    [SerializeField]
    [Space(5)]
    string[] Norwegian;

    [SerializeField]
    [Space(5)]
    string[] Swedish;

    [SerializeField]
    [Space(5)]
    string[] Thai;

    [SerializeField]
    [Space(5)]
    string[] Turkish;

    [SerializeField]
    [Space(5)]
    string[] Vietnamese;
    [SerializeField]
    [Space(5)]
    string[] Indonesian;
    [SerializeField]
    [Space(5)]
    string[] Greek;

    [SerializeField]
    [Space(5)]
    string[] Russian;

	public string getString(int numb){
        switch (Application.systemLanguage.ToString())
        {
            case "ChineseSimplified":
                return China_Simplified[numb];
            case "ChineseTraditional":
                return China_Traditional[numb];

            case "Danish":
                return Danish[numb];

            case "Dutch":
                return Dutch[numb];

            case "French":
                return French[numb];

            case "Japanese":
                return Japanese[numb];

            case "Finnish":
                return Finnish[numb];

            case "German":
                return Germany[numb];

            case "Greek":
                return Greek[numb];

            case "Indonesian":
                return Indonesian[numb];

            case "Italian":
                return Italian[numb];

            case "Korean":
                return Korean[numb];

            case "Norwegian":
                return Norwegian[numb];

            case "Portuguese":
                return Portuguese[numb];

            case "Russian":
                return Russian[numb];

            case "Spanish":
                return Spanish[numb];

            case "Swedish":
                return Swedish[numb];

            case "Thai":
                return Thai[numb];

            case "Turkish":
                return Turkish[numb];

            case "Vietnamese":
                return Vietnamese[numb];

            default:
                return English[numb];
        

        }
    }
}
