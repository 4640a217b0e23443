/*
 * Snaps a horizontal scroll panel so that one button at a time sits at the center, driven by a
 * page index held in MinDistBtn. OnEnable restores the page from the saved "PrevLevel" value and
 * places the panel there at once. Short mouse swipes, drag tracking and MoveTowards then change
 * the index, and while not dragging Update eases the panel toward minus the button spacing times
 * that index. currentPage is reset to the int value of MinDistBtn after each change. StartDrag,
 * EndDrag and Update act only while enableTouchControl is true; BackBtnClicked turns it back on.
 */
using UnityEngine;
using UnityEngine.UI;

public class SnapScrolling : MonoBehaviour {

	public RectTransform Panel;//To hold the ScrollPanel
	public RectTransform CenterToCompare;//The transform that need to be centered

	public  float speed = 20f;//Speed of Snap
    public bool enableTouchControl = true;

	public int currentPage { get; set; }	

	private float[] Distance;//to store all distances
	private bool dragging = false;//To know if its dragging
	private float MinDistBtn;//Index of the btn nearest to the center
	private float DistBetweenBtns;//to hold distances between btns
    public GameObject[] bttns;
    private float lastPostX;
    public void StartDrag()
    {
        if (enableTouchControl)
        {
            dragging = true;
        }
       
    }

    public void EndDrag()
    {
        if (enableTouchControl)
        {
            dragging = false;
        }
    }

    private void OnEnable()
    {
        // Five levels per page by integer division: PrevLevel 7 gives (7 - 1) / 5 = 1, and levels
        // 1 to 5 give page 0.
        MinDistBtn = ((PlayerPrefs.GetInt("PrevLevel") - 1) / 5);

        currentPage = (int)MinDistBtn;
        Distance = new float[bttns.Length];

        // Spacing is measured from the first two buttons only, so bttns needs at least two entries
        // and the snap targets match only evenly spaced buttons.
        DistBetweenBtns = Mathf.Abs(bttns[0].GetComponent<RectTransform>().anchoredPosition.x - bttns[1].GetComponent<RectTransform>().anchoredPosition.x);

        // Jumps straight to the saved page with no easing: spacing 300 and page 1 give x = -300.
        Panel.anchoredPosition = new Vector2(-DistBetweenBtns * MinDistBtn, Panel.anchoredPosition.y);
    }

    public void BackBtnClicked()
    {
        enableTouchControl = true;
    }

    /// <summary>
    /// Steps the index by one in either direction with no clamp; left lowers it. Callers must keep
    /// it inside the button range.
    /// </summary>
    public void MoveTowards(bool left)
    {
        if (left == true)
        {
            MinDistBtn = MinDistBtn - 1;
        }
        else
        {
            MinDistBtn = MinDistBtn + 1;
        }
        
        currentPage = (int)MinDistBtn;
    }
	void Update () {
        if (enableTouchControl)
        {
            if (Input.GetMouseButtonDown(0))
            {
                // The press position is kept so the release can measure how far the pointer
                // travelled.
                lastPostX = Input.mousePosition.x;
            }
            if (Input.GetMouseButtonUp(0))
            {
                float differaceX = Mathf.Abs(lastPostX - (Input.mousePosition.x));


                // Screen.width / 160 is integer division, so at 800 px the factor is 5 and a swipe
                // must travel between 150 and 500 px. Below 160 px the factor is 0 and no swipe
                // counts.
                if (differaceX > (30f * (Screen.width / 160)) && differaceX < (100f * (Screen.width / 160)))
                {
                    // A pointer moving left advances to a higher page, capped so the index stops
                    // at 5; moving right goes back but never below 0.
                    if (lastPostX > Input.mousePosition.x)
                    {
                        Debug.Log("move left");
                        if (currentPage < 4)
                        {
                            MinDistBtn = MinDistBtn + 1;
                        }
                    }
                    else
                    {
                        Debug.Log("move right");
                        if (currentPage > 0)
                        {
                            MinDistBtn = MinDistBtn - 1;
                        }
                    }
                    currentPage = (int)MinDistBtn;

                }
            }
            //This for loop gets difference in position between CenterToCompare position and the position of each btn
            if (dragging)
            {
                // While dragging, the page becomes the button whose world x is nearest
                // CenterToCompare. On a tie the later index wins.
                for (int i = 0; i < bttns.Length; i++)
                {
                    Distance[i] = Mathf.Abs(CenterToCompare.transform.position.x - bttns[i].transform.position.x);
                }

                float minDistance = Mathf.Min(Distance);

                for (int a = 0; a < bttns.Length; a++)
                {
                    if (minDistance == Distance[a])
                    {
                        MinDistBtn = a;
                    }
                }

                // changes when page is changed
                currentPage = (int)MinDistBtn;
            }

            if (!dragging)
            {
                // Lerp by speed * deltaTime: with speed 20 at 60 fps the factor is about 0.33, so
                // each frame closes a third of the remaining gap.
                Panel.anchoredPosition = new Vector2(Mathf.Lerp(Panel.anchoredPosition.x,
               -DistBetweenBtns * MinDistBtn, speed * Time.deltaTime), Panel.anchoredPosition.y);
            }
        }
	}
}
