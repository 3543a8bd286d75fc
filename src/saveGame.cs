/*
 * Keeps sudoku progress and statistics in PlayerPrefs and mirrors them onto NGUI menu widgets.
 * Awake loads the options, shows the Resume button for the level that has a saved game, and seeds
 * and displays the statistics. save and load write and read one shared saved game, and its level
 * is stored as the HaveSave code 1 to 5. gameStarted and gameIsWin update per-level and overall
 * counters, and gameIsWin also submits scores through the GooglePlay component. The lock methods
 * count down the wins still needed before the next level opens. Statistics keys are a name from
 * arrayDifficult followed by a suffix such as Solved or BestTime.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class saveGame : MonoBehaviour {

	/// <summary>
	/// Statistics panels, indexed like arrayDifficult: 0 to 4 for the levels and 5 for the overall
	/// panel, each with a child named Labels.
	/// </summary>
	public GameObject[] Statisctics;
	/// <summary>
	/// Lock sprites, indexed like arrayDifficult; the lock methods below hide a level's entry once
	/// its Lock counter reaches zero.
	/// </summary>
	public GameObject[] Locks;
	GooglePlay _googleplay;

	public GameObject mainMenuScreen;

	/// <summary>
	/// Level names in order, so index + 1 is the HaveSave code; the first five are playable levels
	/// and "Overall" at index 5 prefixes the combined statistics keys.
	/// </summary>
	string[] arrayDifficult = { "Elementary", "Easy", "Medium", "Hard", "Expert", "Overall" };

	void Awake() {
		gameObject.AddComponent<GooglePlay>();
		_googleplay = gameObject.AddComponent<GooglePlay>();

		// Options come first, then the Resume marker, then the statistics, which seed their
		// PlayerPrefs keys on first run before the labels are drawn.
		loadOption();
		showBookmark();
		loadStatistic();
	}

	/// <summary>
	/// Hides the Resume button under every level entry of the main menu, so that showBookmark can
	/// then show at most one.
	/// </summary>
	public void clearBookmark() {
		Transform transform = mainMenuScreen.transform;

		NGUITools.SetActive(transform.FindChild("Elementary").FindChild("Resume").gameObject, false);
		NGUITools.SetActive(transform.FindChild("Easy").FindChild("Resume").gameObject, false);
		NGUITools.SetActive(transform.FindChild("Medium").FindChild("Resume").gameObject, false);
		NGUITools.SetActive(transform.FindChild("Hard").FindChild("Resume").gameObject, false);
		NGUITools.SetActive(transform.FindChild("Expert").FindChild("Resume").gameObject, false);
	}

	public void showBookmark() {
		// Hiding all first matters because save can change the level of the single saved game, and
		// a Resume from an earlier level would otherwise stay visible.
		clearBookmark();

		Transform transform = mainMenuScreen.transform;
		// HaveSave 1 to 5 maps to Elementary through Expert; 0, a missing key (GetInt returns 0)
		// or any other value leaves every Resume hidden.
		switch (PlayerPrefs.GetInt("HaveSave")) {
		case 1:
			NGUITools.SetActive(transform.FindChild("Elementary").FindChild("Resume").gameObject, true);
			break;
		case 2:
			NGUITools.SetActive(transform.FindChild("Easy").FindChild("Resume").gameObject, true);
			break;
		case 3:
			NGUITools.SetActive(transform.FindChild("Medium").FindChild("Resume").gameObject, true);
			break;
		case 4:
			NGUITools.SetActive(transform.FindChild("Hard").FindChild("Resume").gameObject, true);
			break;
		case 5:
			NGUITools.SetActive(transform.FindChild("Expert").FindChild("Resume").gameObject, true);
			break;
		}		
	}

	/// <summary>
	/// load all options
	/// </summary>
	public void loadOption() {
		GetComponent<optionVar>().loadAutoRemoveNotes();
		GetComponent<optionVar>().loadAutoSelect();
		GetComponent<optionVar>().loadHighlightNotes();
		GetComponent<optionVar>().loadShowTimer();
		GetComponent<optionVar>().loadVolumeEffects();
		GetComponent<optionVar>().loadVolumeMelody();
	}

	/// <summary>
	/// Loads the statistic data.
	/// </summary>
	public void loadStatistic() {
		// The Stat key marks that the defaults were written once, so later runs skip straight to
		// the labels and keep the accumulated values.
		if (!PlayerPrefs.HasKey("Stat")) {
			PlayerPrefs.SetInt("Stat", 1);

			// Only indices 0 to 4; the Overall entry uses its own key set below, which adds total
			// score and total time.
			for (int i = 0; i<5; i++) {
				string difficult = arrayDifficult[i];
				PlayerPrefs.SetInt(difficult + "Started", 0);
				PlayerPrefs.SetInt(difficult + "Solved", 0);
				// -1 means no record yet: gameIsWin lets any time or non-negative score beat it,
				// and updateStatisticLabels shows "none".
				PlayerPrefs.SetInt(difficult + "BestScore", -1);
				PlayerPrefs.SetInt(difficult + "BestTime", -1);
				PlayerPrefs.SetInt(difficult + "AverageTime", 0);
			}

			PlayerPrefs.SetInt("OverallStarted", 0);
			PlayerPrefs.SetInt("OverallSolved", 0);
			PlayerPrefs.SetInt("OverallBestScore", -1);
			PlayerPrefs.SetInt("OverallTotalScore", 0);
			PlayerPrefs.SetInt("OverallBestTime", -1);
			PlayerPrefs.SetInt("OverallOveralTime", 0);
		}		

		updateStatisticLabels();
	}

	/// <summary>
	/// Save the specified whole data into player prefs.
	/// </summary>
	/// <param name="currentField">Current field.</param>
	/// <param name="solutionField">Solution field.</param>
	/// <param name="notes">Notes.</param>
	/// <param name="difficult">Difficult.</param>
	/// <param name="countHints">Count hints.</param>
	/// <param name="score">Score.</param>
	/// <param name="time">Time.</param>
	/// <param name="scoreRate">Score rate.</param>
	public void save
	(
		int[][] currentField,
		int[][] solutionField,
		List<int>[][] notes,
		string difficult, 
		int countHints, 
		int score, 
		int time, 
		int scoreRate,
		int supScore,
		int countError
	) 
	{	
		// Each 9x9 grid becomes a row-major string with the cell value's text, or '.' for -1; load
		// reads cell (i, j) back at position i * 9 + j, so each cell must take one character.
		string strCurrentField = string.Empty;
		string strSolutionField = string.Empty;
		string strNotes = string.Empty;
		for (int i = 0; i < 9; i++) {
			for (int j = 0; j < 9; j++) {
				if (currentField[i][j] == -1) {
					strCurrentField += '.';
				}
				else {
					strCurrentField += currentField[i][j].ToString();
				}

				if (solutionField[i][j] == -1) {
					strSolutionField += '.';
				}
				else {
					strSolutionField += solutionField[i][j].ToString();
				}

				// A cell's notes are written back to back and closed by '.', so a cell without
				// notes gives just '.'. Example: notes {2, 7} followed by an empty cell give
				// "27..".
				for (int k = 0; k < notes[i][j].Count; k++) {
					strNotes += notes[i][j][k].ToString();
				}
                strNotes += ".";
		    }
        }

        PlayerPrefs.SetString("CurrentField", strCurrentField);
		PlayerPrefs.SetString("SolutionField", strSolutionField);
		PlayerPrefs.SetString("Notes", strNotes);

		PlayerPrefs.SetInt("CountHints", countHints);
		PlayerPrefs.SetInt("Score", score);
		PlayerPrefs.SetInt("Time", time);
		PlayerPrefs.SetInt("ScoreRate", scoreRate);
		PlayerPrefs.SetInt("Error", countError);
		PlayerPrefs.SetInt("SupScore", supScore);
		// The level name becomes the HaveSave code that showBookmark and load check; an unknown
		// name stores 0, so no Resume is shown.
		switch (difficult) {
			case "Elementary":
				PlayerPrefs.SetInt("HaveSave", 1);
				break;
			case "Easy":
				PlayerPrefs.SetInt("HaveSave", 2);
				break;
			case "Medium":
				PlayerPrefs.SetInt("HaveSave", 3);
				break;
			case "Hard":
				PlayerPrefs.SetInt("HaveSave", 4);
				break;
			case "Expert":
				PlayerPrefs.SetInt("HaveSave", 5);
				break;
			default:
				PlayerPrefs.SetInt("HaveSave", 0);
				break;
		}	

		// Writes the keys to disk now, rather than leaving them until the application quits.
		PlayerPrefs.Save();
	}
	/// <summary>
	/// Read the whole data from player prefs.
	/// </summary>
	/// <param name="difficult">Difficult variable.</param>
	/// <param name="strDifficult">Difficult string.</param>
	public void load(DifficultTypes difficult, string strDifficult) {
		// Returns without touching the board unless the stored HaveSave code matches the requested
		// level.
		switch (strDifficult) {
			case "Elementary":
				if (PlayerPrefs.GetInt("HaveSave") != 1) {
					return;
				}
				break;
			case "Easy":
				if (PlayerPrefs.GetInt("HaveSave") != 2) {
					return;
				}
				break;
			case "Medium":
				if (PlayerPrefs.GetInt("HaveSave") != 3) {
					return;
				}
				break;
			case "Hard":
				if (PlayerPrefs.GetInt("HaveSave") != 4) {
					return;
				}
				break;
			case "Expert":
				if (PlayerPrefs.GetInt("HaveSave") != 5) {
					return;
				}
				break;
			default:
				PlayerPrefs.SetInt("HaveSave", 0);
				break;
		}

		string strCurrentField = PlayerPrefs.GetString("CurrentField");
		string strSolutionField = PlayerPrefs.GetString("SolutionField");
		string strNotes = PlayerPrefs.GetString("Notes");

		for (int i = 0; i < 9; i++) {
			for (int j = 0; j < 9; j++) {
				// '.' restores -1; any other character c becomes c - 48, because '0' is 48 in
				// ASCII, so '7' (55) gives 7.
				if (strCurrentField[i * 9 + j] == '.') {
					GetComponent<FieldSudoku>().currentCells[i][j] = -1;
				}
				else {
					GetComponent<FieldSudoku>().currentCells[i][j] = strCurrentField[i * 9 + j] - 48;
				}
				if (strSolutionField[i * 9 + j] == '.') {
					GetComponent<FieldSudoku>().solutionCells[i][j] = -1;
				}
				else {
					GetComponent<FieldSudoku>().solutionCells[i][j] = strSolutionField[i * 9 + j] - 48;
				}
			}
		}
		// The score counter and the timer are both started from the same saved Time value; then
		// sudoku parses the notes string and takes the hint, error and bonus counts.
		GetComponent<ScoreCount>().Initialization(difficult, PlayerPrefs.GetInt("Time"), PlayerPrefs.GetInt("Score"), PlayerPrefs.GetInt("ScoreRate"));
        GetComponent<time>().init(PlayerPrefs.GetInt("Time"));
        GetComponent<sudoku>().writesNotes(strNotes);
		GetComponent<sudoku>().setCountHints(PlayerPrefs.GetInt("CountHints"));
		GetComponent<sudoku>().setCountError(PlayerPrefs.GetInt("Error"));
		GetComponent<sudoku>().setSupScore(PlayerPrefs.GetInt("SupScore"));
	}

	/// <summary>
	/// Records a win: per-level solved count and records, an achievement after five wins,
	/// leaderboard submissions, then the overall totals, and finally a label refresh.
	/// </summary>
	public void gameIsWin(string difficult, int score, int time) {
		// solved keeps the count from before this win, and the average below relies on that old
		// count.
		int solved = PlayerPrefs.GetInt(difficult + "Solved");
		PlayerPrefs.SetInt(difficult + "Solved", solved + 1);
		// Five wins trigger the achievement once, and the AlreadyUnlock key stops repeat attempts;
		// when offline, an "Unlock" plus level key is stored instead of calling Achievement.
		if ((PlayerPrefs.GetInt(difficult + "Solved") >= 5) && (!PlayerPrefs.HasKey(difficult + "AlreadyUnlock"))) {
			PlayerPrefs.SetString(difficult + "AlreadyUnlock", difficult + "AlreadyUnlock");
			
			if (GPGSAuthenticate.isOnline()) {
				Achievement.UnlockAchievement(difficult);                
			}
			else {
				 PlayerPrefs.SetString("Unlock" + difficult, "Unlock" + difficult);
			}
		}
		int temp = PlayerPrefs.GetInt(difficult + "BestScore");
		// Starting from the -1 seed, the first non-negative score always becomes the best.
		if (temp < score) {
			PlayerPrefs.SetInt(difficult + "BestScore", score);
		}

		_googleplay.SubmitScore(difficult, score);

		temp = PlayerPrefs.GetInt(difficult + "BestTime");
		// A -1 seed is replaced by time + 1, so the comparison below always stores the first time.
		if (temp == -1) {
			temp = time + 1;
		}
		if (temp > time) {
			PlayerPrefs.SetInt(difficult + "BestTime", time);
		}
		int averageTime = PlayerPrefs.GetInt(difficult + "AverageTime");
		if (solved == 0) {
			PlayerPrefs.SetInt(difficult + "AverageTime", time);
		}
		else {
			// Running mean without keeping every time: old mean times old count plus the new time,
			// over the new count, truncated. Example: mean 100 over 2 wins and a new time of 130
			// give (200 + 130) / 3 = 110.
			PlayerPrefs.SetInt(difficult + "AverageTime", (int)((float)(averageTime * solved + time) / (solved + 1)));
		}

		temp = PlayerPrefs.GetInt("OverallSolved");
		PlayerPrefs.SetInt("OverallSolved", temp + 1);
	
		temp = PlayerPrefs.GetInt("OverallBestScore");
		if (temp < score) {
			PlayerPrefs.SetInt("OverallBestScore", score);
		}

		temp = PlayerPrefs.GetInt("OverallBestTime");
		if (temp == -1) {
			temp = time + 1;
		}
		if (temp > time) {
			PlayerPrefs.SetInt("OverallBestTime", time);
		}
		
		// tempScore is the total before this win, and the leaderboard receives the updated sum
		// tempScore + score.
		int tempScore = PlayerPrefs.GetInt("OverallTotalScore");
		PlayerPrefs.SetInt("OverallTotalScore", tempScore + score);

		_googleplay.SubmitScore("OverallTotalScore", score + tempScore);

		// Overall time is a plain sum of winning times, which updateStatisticLabels formats
		// through intToTime.
		int overalTime = PlayerPrefs.GetInt("OverallOveralTime");
		PlayerPrefs.SetInt("OverallOveralTime", overalTime + time);

		updateStatisticLabels();
    }	

	/// <summary>
	/// Counts a new game for the level and overall, then refreshes only the two CountStarted labels
	/// instead of the whole panel.
	/// </summary>
	public void gameStarted(string difficult) {
		int temp = PlayerPrefs.GetInt(difficult + "Started");
		PlayerPrefs.SetInt(difficult + "Started", temp + 1);
		temp = PlayerPrefs.GetInt("OverallStarted");
		PlayerPrefs.SetInt("OverallStarted", temp + 1);

		temp = 0;
		// The linear search leaves temp at the level's index, or at 5 when the name is none of the
		// five levels; the counters above have already been incremented in that case.
		for (; temp<5 && difficult != arrayDifficult[temp]; temp++);

		if (temp < 5) {
			Transform tempTransform = Statisctics[temp].transform.FindChild("Labels");
			tempTransform.FindChild("CountStarted").GetComponent<UILabel>().text = PlayerPrefs.GetInt(difficult + "Started").ToString();

			tempTransform = Statisctics[5].transform.FindChild("Labels");
			tempTransform.FindChild("CountStarted").GetComponent<UILabel>().text = PlayerPrefs.GetInt("OverallStarted").ToString();
		}
		else {
			Debug.LogError("difficult is not available");
		}
	}

	/// <summary>
	/// Redraws all six statistics panels from PlayerPrefs; the sentinels (-1 for best score and
	/// time, 0 for average time, total score and total time) show as "none".
	/// </summary>
	private void updateStatisticLabels() {
		Transform labelsTransform;
		for (int i = 0; i < 5; i++) {
			labelsTransform = Statisctics[i].transform.FindChild("Labels");
			
			string difficult = arrayDifficult[i];
			labelsTransform.FindChild("CountStarted").GetComponent<UILabel>().text = 
				PlayerPrefs.GetInt(difficult + "Started").ToString();
			labelsTransform.FindChild("CountSolved").GetComponent<UILabel>().text = 
				PlayerPrefs.GetInt(difficult + "Solved").ToString();

			if (PlayerPrefs.GetInt(difficult + "BestScore") == -1) {
				labelsTransform.FindChild("CountBestScore").GetComponent<UILabel>().text = "none";
			}
			else {
				labelsTransform.FindChild("CountBestScore").GetComponent<UILabel>().text = 
					PlayerPrefs.GetInt(difficult + "BestScore").ToString();
			}

			if (PlayerPrefs.GetInt(difficult + "BestTime") == -1) {
				labelsTransform.FindChild("CountBestTime").GetComponent<UILabel>().text = "none";
			}
			else {
				labelsTransform.FindChild("CountBestTime").GetComponent<UILabel>().text =
					intToTime(PlayerPrefs.GetInt(difficult + "BestTime"));
			}
			if (PlayerPrefs.GetInt(difficult + "AverageTime") == 0) {
				labelsTransform.FindChild("CountAverageTime").GetComponent<UILabel>().text = "none";
			}
			else {
				labelsTransform.FindChild("CountAverageTime").GetComponent<UILabel>().text = 
					intToTime(PlayerPrefs.GetInt(difficult + "AverageTime"));
			}
		}
			
		labelsTransform = Statisctics[5].transform.FindChild("Labels");
		
		labelsTransform.FindChild("CountStarted").GetComponent<UILabel>().text = 
			PlayerPrefs.GetInt("OverallStarted").ToString();
		labelsTransform.FindChild("CountSolved").GetComponent<UILabel>().text = 
			PlayerPrefs.GetInt("OverallSolved").ToString();
		
		if (PlayerPrefs.GetInt("OverallBestScore") == -1) {
			labelsTransform.FindChild("CountBestScore").GetComponent<UILabel>().text = "none";
		}
		else {
			labelsTransform.FindChild("CountBestScore").GetComponent<UILabel>().text = 
				PlayerPrefs.GetInt("OverallBestScore").ToString();
		}
		
		if (PlayerPrefs.GetInt("OverallTotalScore") == 0) {
			labelsTransform.FindChild("CountTotalScore").GetComponent<UILabel>().text = "none";
		}
		else {
			labelsTransform.FindChild("CountTotalScore").GetComponent<UILabel>().text =
				PlayerPrefs.GetInt("OverallTotalScore").ToString();
		}
		
		if (PlayerPrefs.GetInt("OverallBestTime") == -1) {
			labelsTransform.FindChild("CountBestTime").GetComponent<UILabel>().text = "none";
		}
		else {
			labelsTransform.FindChild("CountBestTime").GetComponent<UILabel>().text =
				intToTime(PlayerPrefs.GetInt("OverallBestTime"));
		}
		
		if (PlayerPrefs.GetInt("OverallOveralTime") == 0) {
			labelsTransform.FindChild("CountOveralTime").GetComponent<UILabel>().text = "none";
		}
		else {
			labelsTransform.FindChild("CountOveralTime").GetComponent<UILabel>().text = 
				intToTime(PlayerPrefs.GetInt("OverallOveralTime"));
		}
	}

	/// <summary>
	/// Counts one win at strDifficult against the Lock counter of the level after it.
	/// </summary>
	public void updateCountLockLevel(string strDifficult) {
		int i = 0;
		// After the search, i is the next level's index; it is 5 both for Expert and for a name
		// that is not found, and both cases skip the block.
		for (; i < 5; i++) {
			if (arrayDifficult[i] == strDifficult) {
				i++;
				break;
			}
		}

		if (i != 5 && PlayerPrefs.HasKey(arrayDifficult[i] + "Lock")) 
		{

			int countLock = PlayerPrefs.GetInt(arrayDifficult[i] + "Lock");
			// The counter never goes below 0, and when it steps from 1 to 0 the next level's lock
			// sprite is hidden. A stored 0 gives countLock - 1 of -1, so nothing changes.
			if (countLock != 0) {
				PlayerPrefs.SetInt(arrayDifficult[i] + "Lock", countLock - 1);
			}

			if (countLock - 1 == 0) {
				Locks[i].GetComponent<UISprite>().enabled = false;
			}
		}
	}

	/// <summary>
	/// Hides the lock sprite of every level whose counter is 0; GetInt returns 0 for a missing key,
	/// so a level without a Lock key also shows as unlocked.
	/// </summary>
	public void updateUnlockLevel() {
		for (int i = 0; i < 5; i++) {
			if (PlayerPrefs.GetInt(arrayDifficult[i] + "Lock") == 0) {
				Locks[i].GetComponent<UISprite>().enabled = false;
			}
		}
	}

	/// <summary>
	/// Any error gives Good. With no errors, a score below half of supScore gives Exelent,
	/// otherwise Brilliant. Example: supScore 1000 and score 400 give 400 &lt; 500, so
	/// "Exelent(Win)".
	/// </summary>
	public void updateRating(UISprite rating, int score, int supScore, int countError) {
		string strRating = string.Empty;
		if (countError >= 1) {
			strRating = "Good(Win)";
		}
		else
		{
			if (score < supScore / 2) {
				strRating = "Exelent(Win)";
			}
			else {
				strRating = "Brilliant(Win)";
			}
		}
		rating.spriteName = strRating;
		rating.MakePixelPerfect();
	}

	public void updateMessage(UILabel message, UISprite playAgain, string difficult) {
		UIFont bold;
		UIFont regular;
		// The bold and regular fonts come from globalVar, as the big or the small set depending on
		// globalVar.scene.
		if (globalVar.scene == globalVar.runningScene.big) {
			bold = GetComponent<globalVar>().bigBold;
			regular = GetComponent<globalVar>().bigRegular;
		}
		else {
			bold = GetComponent<globalVar>().smallBold;
			regular = GetComponent<globalVar>().smallRegular;
		}

		int difficultN = 0;
		// Same search as updateCountLockLevel: difficultN ends on the next level's index, or on 5
		// when there is none.
		for (difficultN = 0; difficultN < 5; difficultN++) {
			if (difficult == arrayDifficult[difficultN]) {
				difficultN++;
				break;
			}
		}

		// When there is no next level, or its counter is already 0 or was never set, no message is
		// shown and the plain play-again sprite is used.
		if (difficultN == 5 || PlayerPrefs.GetInt(arrayDifficult[difficultN] + "Lock") == 0) {
			message.text = string.Empty;
			playAgain.spriteName = "PlayAgain(Win)";
			playAgain.MakePixelPerfect();
			return; // no message about block level
		}

		// Decrements the next level's counter and hides its lock the same way updateCountLockLevel
		// does.
		int countLock = PlayerPrefs.GetInt(arrayDifficult[difficultN] + "Lock");
		if (PlayerPrefs.HasKey(arrayDifficult[difficultN] + "Lock")) 
		{
			if (countLock != 0) {
				PlayerPrefs.SetInt(arrayDifficult[difficultN] + "Lock", countLock - 1);
			}
			if (countLock - 1 == 0) {
				Locks[difficultN].GetComponent<UISprite>().enabled = false;
			}
		}

		// Example: countLock 3 becomes 2 and reads "Play 2 more times to unlock ..."; countLock 2
		// gives "Play 1 more time"; countLock 1 reaches 0 and shows the bold unlock text with the
		// TryIt sprite.
		if (countLock - 1 == 0) {
			message.font = bold;
			message.text = arrayDifficult[difficultN] + "\nmode unlocked!";
			playAgain.spriteName = "TryIt(Win)";
		}
		else if (countLock - 1 > 0) {
			message.font = regular;
			message.text = "Play " + (countLock - 1).ToString() + " more time" + ((countLock - 1) == 1 ? string.Empty : "s")
				+ " to\nunlock " + arrayDifficult[difficultN] + " mode";
			playAgain.spriteName = "PlayAgain(Win)";
		}

		playAgain.MakePixelPerfect();
	}


	/// <summary>
	/// Both return the stored record, which is -1 when none has been set since loadStatistic seeded
	/// the keys.
	/// </summary>
	public int getBestTime(string difficult) {
		return PlayerPrefs.GetInt(difficult + "BestTime");
	}
	public int getBestScore(string difficult) {
		return PlayerPrefs.GetInt(difficult + "BestScore");
	}

	/// <summary>
	/// Formats seconds as the two largest units and drops the smaller ones. Example: 3725 gives
	/// 3725 / 3600 = 1 hour and (3725 % 3600) / 60 = 2, so "1hour 2min"; 90000 gives "1day 1hour";
	/// 45 gives "45sec".
	/// </summary>
	private string intToTime(int num) {
		string time = string.Empty;
		if (num / 86400 != 0) {	// day-sec
            int temp = (int)(num / 86400);
            time += temp.ToString() + "day ";
            temp = (num % 86400) / 3600;
            time += temp.ToString() + "hour";
        }
		else if (num / 3600 != 0) {		// hour-sec
			int temp = (int)(num / 3600);
			time += temp.ToString() + "hour ";
			temp = (num % 3600) / 60;
			time += temp.ToString() + "min";
		}
		else if (num / 60 != 0) {	// min-sec
			int temp = (int)(num / 60);
			time += temp.ToString() + "min ";
			temp = num % 60;
			time += temp.ToString() + "sec";
		}
		else {								// sec	
			int temp = num % 60;
			time += temp.ToString() + "sec";
		}	
		return time;
	}
}
