/*
 * Runs a horizontal pager for the statistics panels. Awake widens the UIGrid cells for the screen
 * aspect and gives each Page an x position, with the last page at 0 and earlier pages further
 * left. On each frame without a held touch or mouse button, Stabilization picks the page nearest
 * the current x, eases the pager toward it and moves the green ring marker to match. Page only
 * stores a left and a right offset.
 */
using UnityEngine;

public class statistics : MonoBehaviour {

	/// <summary>
	/// Easing gain: each frame the pager covers 3 * k * deltaTime of the remaining gap, so k 2 at
	/// 0.016 s moves about 9.6 percent.
	/// </summary>
	public float k = 2f;
	
	private Vector3 lastPosition;
	private Vector3 delta;
	private float offset;

	private int activePage;
	private int previousPage;
	private float ratio;

    public int sizePages;
    public Page[] pages;

    void Awake() {

		// Starts on the last page, which sits at x 0 and is marked by ring1.
		previousPage = sizePages - 1;
		activePage = sizePages - 1;
		// This is the portrait screen's aspect relative to 9:16. At 1080 wide by 1920 high the ratio
		// is 1, and the cell width grows by 35 units.
		ratio = (float)Screen.currentResolution.height / 16f * 9f / Screen.currentResolution.width;
		transform.parent.parent.FindChild("ring1").GetComponent<UISprite>().spriteName = "GreenRound(Statistics)";
		transform.parent.parent.FindChild("ring1").GetComponent<UISprite>().MakePixelPerfect();
		
		transform.GetComponent<UIGrid>().cellWidth = 
            transform.GetComponent<UIGrid>().cellWidth + 35f / ratio;

        pages = new Page[sizePages];
        for (int i = 0; i < sizePages; i++) {
            pages[i] = new Page();
            
            // Page i sits cellWidth * (sizePages - 1 - i) left of zero, so with 6 pages and
            // cellWidth 300, page 0 is at -1500. Left and right offsets are set equal, which makes
            // each page a single snap point.
            float temp = -1f * transform.GetComponent<UIGrid>().cellWidth 
                * (sizePages - 1 - i);
            pages[i].ReOffset(true, temp);
            pages[i].ReOffset(false, temp);
        }
	}
	
	// Update is called once per frame
	void Update() {
		// Phones use the touch count and other platforms use the left mouse button to tell when
		// the user has let go.
		switch (Application.platform) {
			case RuntimePlatform.Android:
			case RuntimePlatform.IPhonePlayer:
				MobileUpdate();
				break;
			default:
				BBUpdate();
				break;
		}
	}

	/// <summary>
	/// Reopening the panel returns the pager and its parent to x 0, the last page.
	/// </summary>
	void OnEnable() {
		activePage = sizePages - 1;
		Vector3 temp = transform.localPosition;
		temp = new Vector3(0, temp.y, temp.z);
		transform.localPosition = temp;

		Transform parent = transform.parent;
		
		
		temp = parent.localPosition;
		temp = new Vector3(0, temp.y, temp.z);
		parent.localPosition = temp;
	}
	
	private void MobileUpdate() {
		if (Input.touchCount == 0) {
			Stabilization();
			return;
		}
	}
	
	private void BBUpdate() {
		if (Input.GetMouseButtonDown(0) || Input.GetMouseButton(0)) {}
		else {
			Stabilization();
		}
	}
	
	private void Stabilization() {		
        // Already exactly on page 0's snap point, so there is nothing to move.
        if ((transform.localPosition.x <= pages[0].getrightOffset())
            && (transform.localPosition.x >= pages[0].getleftOffset())) {
            return;
        }

        // Past either end the pager snaps to the nearest end page.
        if (transform.localPosition.x > pages[sizePages - 1].getrightOffset()) {
            activePage = sizePages - 1;
        }
        else if (transform.localPosition.x < pages[0].getleftOffset()) {
            activePage = 0;
        }

        // Between two neighbouring pages, the one on the nearer side of their midpoint wins.
        // Example: pages at -300 and 0 with x at -100 give a midpoint of -150, and x is above it,
        // so page i stays active.
        for (int i = 1; i < sizePages; i++) {
            if ((transform.localPosition.x <= pages[i - 1].getrightOffset())
                && (transform.localPosition.x >= pages[i - 1].getleftOffset())) {
                return;
            }

            if ((transform.localPosition.x > pages[i - 1].getrightOffset())
                && (transform.localPosition.x < pages[i].getleftOffset())) {

                activePage = i;
                float mediumOffset = (pages[i - 1].getrightOffset() + pages[i].getleftOffset()) / 2f;
                if (transform.localPosition.x < mediumOffset) {
                    activePage--;
                }
                break;
            }
        }

		delta = Vector3.zero;
        offset = transform.localPosition.x > (pages[activePage].getrightOffset() + pages[activePage].getleftOffset()) / 2f ?
            pages[activePage].getrightOffset() : pages[activePage].getleftOffset();

		// Moves by a fraction of the remaining distance each frame, so the approach slows near the
		// target.
		delta.x = -(transform.localPosition.x - offset) * Time.deltaTime * 3 * k;
		transform.localPosition += delta;

		// Ring numbers run opposite to pages, with page p shown by ring (sizePages - p), so the
		// last page uses ring1; the old ring goes dark and the new one green.
		if ((previousPage != activePage) || (previousPage == activePage && activePage == 5)) {
			transform.parent.parent.FindChild("ring" + (sizePages - previousPage).ToString()).GetComponent<UISprite>().spriteName = "DarkRound(Statistics)";
			transform.parent.parent.FindChild("ring" + (sizePages - previousPage).ToString()).GetComponent<UISprite>().MakePixelPerfect();
			
			previousPage = activePage;
			
			transform.parent.parent.FindChild("ring" + (sizePages - activePage).ToString()).GetComponent<UISprite>().spriteName = "GreenRound(Statistics)";
			transform.parent.parent.FindChild("ring" + (sizePages - activePage).ToString()).GetComponent<UISprite>().MakePixelPerfect();
		}		
	}
}

public class Page {
    string name;
    float leftOffset;
    float rightOffset;

    public Page() {

    }

    public void ReOffset(bool flag, float offset) {
        if (flag) {
            leftOffset = offset;
        } else {
            rightOffset = offset;
        }
    }

    public float getrightOffset() {
        return rightOffset;
    }

    public float getleftOffset() {
        return leftOffset;
    }
}
