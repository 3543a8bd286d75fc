/*
 * Runs a nine-step tutorial over the sudoku screen: Awake starts step 1, and each later step is
 * reached when jump_to_next_step advances the shared steps counter and PlayTutorial dispatches to
 * the matching stepN method. Steps 2 to 6 set up a TutorialMessage on a cell or button with
 * jump_to_next_step and this object as target. Every step from 2 on runs pop_up_pop_down for the
 * previous panel, which fades it, hides it and shows the next child named step plus number. The
 * coroutine for panel 8 ends the tutorial and restores normal play.
 */
using UnityEngine;
using System.Collections;

public class TutorialPlayScripts : MonoBehaviour {
	
	private int steps;

	public Transform cells;
	public Transform mySudoku;

	public GameObject TutorialPanel;
	
	// Use this for initialization
	void Awake()
	{
		
		// The back button stays disabled for the whole tutorial and is re-enabled only when panel
		// 8 closes.
		cells.parent.parent.FindChild("BackButton").GetComponent<UIButtonMessage>().enabled = false;
		steps = 1;
		PlayTutorial(steps);
	}
	
	/// <summary>
	/// Fades out the panel for the given step, waits for its background fade and one more second,
	/// then swaps to the next panel, with disableTouch active for the whole run.
	/// </summary>
	IEnumerator pop_up_pop_down(int step)
	{
		TutorialPanel.transform.FindChild("disableTouch").gameObject.SetActive(true);
		transform.FindChild("step"+step).FindChild("blackBackground").GetComponent<TweenAlpha>().Play(false);

		if(transform.FindChild("step"+step).FindChild("pop-up").GetComponent<TweenAlpha>())
			transform.FindChild("step"+step).FindChild("pop-up").GetComponent<TweenAlpha>().Play(false);

		if(transform.FindChild("step" + step).FindChild("Arrow"))
			transform.FindChild("step" + step).FindChild("Arrow").GetComponent<TweenAlpha>().Play(false);



		while(transform.FindChild("step" + step).FindChild("blackBackground").GetComponent<TweenAlpha>().enabled)
		{
			yield return null;
		}

		yield return new WaitForSeconds(1.0f);

		// Tests the steps field, not the step argument, so this runs in the coroutine started by
		// step4, which closes panel 3.
		if(steps == 4)
		{
			//blocked generation if Animation is plaing
			while(mySudoku.transform.GetComponent<sudoku>().get_animationIsPlay())
			{
				yield return null;
			}


			yield return new WaitForSeconds(1.0f);
			cells.FindChild("4").FindChild("1").GetComponent<CellsControl>().selectCells();
			mySudoku.transform.GetComponent<sudoku>().set_OptionAutoSelect(true);
		}
		transform.FindChild("step"+step).gameObject.SetActive(false);

		// Panel 8 is the last, so only its coroutine takes the finishing branch.
		if(step < 8)
		{
			transform.FindChild("step"+(step+1)).gameObject.SetActive(true);
		}
		else
		{
			NGUITools.SetActive(gameObject, false);
			// Stores 0 under TutorialLevel when the last panel closes.
			PlayerPrefs.SetInt("TutorialLevel", 0);
			Flurry.EventEndTutorial();
			globalVar.stGame = statusGame.inGameMode;
			cells.parent.parent.FindChild("BackButton").GetComponent<UIButtonMessage>().enabled = true;
		}
		TutorialPanel.transform.FindChild("disableTouch").gameObject.SetActive(false);
	}
	
	IEnumerator step1()
	{
		yield return new WaitForSeconds(1.0f);
		transform.FindChild("step1").gameObject.SetActive(true);
		// Auto-select stays off from here until the steps equal 4 branch turns it back on.
		mySudoku.transform.GetComponent<sudoku>().set_OptionAutoSelect(false);
	}
	
	void step2()
	{
		if(transform.FindChild("step1").FindChild("pop-up").GetComponent<TweenScale>())
			transform.FindChild("step1").FindChild("pop-up").GetComponent<TweenScale>().Play(false);



		// The added TutorialMessage gets jump_to_next_step as its function name and this object as
		// its target.
		cells.FindChild("4").FindChild("1").gameObject.AddComponent<TutorialMessage>();
		cells.FindChild("4").FindChild("1").GetComponent<TutorialMessage>().functionName = "jump_to_next_step";
		cells.FindChild("4").FindChild("1").GetComponent<TutorialMessage>().target = this.gameObject;



		StartCoroutine(pop_up_pop_down(1));

		
	}





	//потом выбираем ещё один вариант ячейки
	
	void step3()
	{

		cells.parent.parent.FindChild("numButtons").FindChild("numButton2").gameObject.AddComponent<TutorialMessage>();
		cells.parent.parent.FindChild("numButtons").FindChild("numButton2").GetComponent<TutorialMessage>().functionName = "jump_to_next_step";
		cells.parent.parent.FindChild("numButtons").FindChild("numButton2").GetComponent<TutorialMessage>().target = this.gameObject;

		
		StartCoroutine(pop_up_pop_down(2));

	}
	
	void step4()
	{

		cells.FindChild("5").FindChild("6").gameObject.AddComponent<TutorialMessage>();
		cells.FindChild("5").FindChild("6").GetComponent<TutorialMessage>().functionName = "jump_to_next_step";
		cells.FindChild("5").FindChild("6").GetComponent<TutorialMessage>().target = this.gameObject;
		
		
		StartCoroutine(pop_up_pop_down(3));
	}


	
	void step5()
	{

		cells.parent.parent.FindChild("Notes").gameObject.AddComponent<TutorialMessage>();
		cells.parent.parent.FindChild("Notes").GetComponent<TutorialMessage>().functionName = "jump_to_next_step";
		cells.parent.parent.FindChild("Notes").GetComponent<TutorialMessage>().target = this.gameObject;
		
		
		StartCoroutine(pop_up_pop_down(4));
	}
	
	void step6()
	{

		cells.parent.parent.FindChild("Hint").gameObject.AddComponent<TutorialMessage>();
		cells.parent.parent.FindChild("Hint").GetComponent<TutorialMessage>().functionName = "jump_to_next_step";
		cells.parent.parent.FindChild("Hint").GetComponent<TutorialMessage>().target = this.gameObject;
		
		
		StartCoroutine(pop_up_pop_down(5));
	}

	void step7()
	{
		StartCoroutine(pop_up_pop_down(6));
	}

	void step8()
	{
		StartCoroutine(pop_up_pop_down(7));
	}

	void step9()
	{
		StartCoroutine(pop_up_pop_down(8));
	}
	
	/// <summary>
	/// Numbers outside 1 to 9 match no case and do nothing.
	/// </summary>
	void PlayTutorial(int step)
	{
		switch(step)
		{
		case 1:
			StartCoroutine(step1());
			
			break;
			
		case 2:
			step2();
			break;
			
		case 3:
			step3();
			break;
			
		case 4:
			step4();
			break;
			
		case 5:
			step5();
			break;
			
		case 6:
			step6();
			break;
			
		case 7:
			
			step7();
			break;
		case 8:
			step8();
			
			break;
		case 9:
			step9();
			
			break;
		}
	}

	/// <summary>
	/// Jump to next steps
	/// </summary>
	void jump_to_next_step()
	{
		// Advances the shared counter before dispatching, so step N+1 closes panel N.
		steps++;
		PlayTutorial(steps);
	}
}
