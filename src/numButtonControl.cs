/*
 * Drives one number button of the sudoku pad. OnEnable resets any TweenAlpha to full opacity, and
 * activeTweenAlpha fades the first two children in from transparent over 0.3 seconds.
 * pressNumButton hands the button's index to the sudoku component, which enters it into the
 * selected empty cell or otherwise highlights that number.
 */
using UnityEngine;

public class numButtonControl : MonoBehaviour {

    public Transform mysudoku;                   
    public int indexNumButton;

    private float _duration;

	void Awake () {
        _duration = 0.3f;
	}

    void OnEnable () {
        TweenAlpha TA = GetComponent<TweenAlpha>();
        if (TA != null) {
            TA.Reset();
            TA.alpha = 1f;
        }

    }

    public void activeTweenAlpha () {
        // The button needs at least two children, since GetChild throws for a missing index.
        TweenAlpha TA = TweenAlpha.Begin(transform.GetChild(0).gameObject, _duration, 1f);
        TA.Reset();
        TA.alpha = 0f;
        TA.from = 0f;
        TA.to = 1f;
        TA.Play(true);
       
        TA = TweenAlpha.Begin(transform.GetChild(1).gameObject, _duration, 1f);
        TA.Reset();
        TA.alpha = 0f;
        TA.from = 0f;
        TA.to = 1f;
        TA.Play(true); 
    }
    
    public void pressNumButton ()
    {
        sudoku script = mysudoku.GetComponent<sudoku>();
        if (script) {
            if (script.cellIsSelectAndEmpty()) {
                script.inputNumber(indexNumButton);
            }
            else {
                script.highlightAllNumbers(indexNumButton);
            }
        }
    }
}
