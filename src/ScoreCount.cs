using UnityEngine;

/// <summary>
/// Keeps the score and the multiplier Rate. Each scoring event adds a multiple of Rate. Rate drops
/// by 1 each time Seconds reaches TimeToDecrease, but never below 1, and each drop makes the next
/// interval 2% longer.
/// </summary>
public class ScoreCount : MonoBehaviour 
{

	//Класс для управления счетом игры
	public enum speedAnimation
	{
		slow, 
		memium,
		fast
	}

	private DifficultTypes Difficulty;
	private FieldSudoku FieldObj;
	private int Score;
	private int ScoreFromLastTime;
	private int ScoreBeforAnimation;
	private int Rate;
	private int RateFromLastTime;
	private int Seconds;
	private float TimeToDecrease;
	//Лейбл для отображения множителя 
	public UILabel RateLabel;
	//Лейбл для анимации множителя 
	public UILabel RateLabelTween;
	//Лейбл для отображения счета игрока 
	public UILabel ScoreLabel;
	private Vector3 localScaleRate;

	private speedAnimation speed;

	/// <summary>
	/// SymbolCount[d-1] is how many cells hold digit d. Cells hold 1..9, or -1 when empty.
	/// </summary>
	int[] SymbolCount = new int[9];

	/// <summary>
	/// Сохранение локального размера лейбла для анимации
	/// </summary>
	void Awake()
	{
		localScaleRate = RateLabelTween.transform.localScale;
	}

	/// <summary>
	/// Инициализмация счета в начале игры, в промежутке и в конце
	/// </summary>
	/// <param name="Diff">Объект сложности(уровень игры)</param>
	public void Initialization(DifficultTypes Diff)
	{
		//Сохраняем уровень сложности игры,обнуляем счетчик секунд, счет
		Difficulty = Diff;
		FieldObj = gameObject.GetComponent<FieldSudoku>();
		Seconds = 0;
		ScoreFromLastTime = Score = 0;
		ScoreBeforAnimation = 0;
		//Сохраняем ооператор множителя, получаем его из Дификалти, получаем время для декрементации
		RateFromLastTime = Rate = Difficulty.GetScoreRate();
		TimeToDecrease = Difficulty.GetDecreaseScoreRateTime();
		//Обновляем лейбл множителя и счета, обнуляем счетчик группы значений в ряду, колоне или квадрате
		RateLabel.text = "x" + Rate.ToString();
		RateLabelTween.text = RateLabel.text;
		ScoreLabel.text = Score.ToString();
		for(int i = 0; i < 9; i++) 
		{
			SymbolCount[i] = 0;
		}
		//Пробигаем по таблице, если в ячейке есть цифря +1 в счетчик цифр
		for(int i = 0; i < 9; i++) 
		{
			for(int j = 0; j < 9; j++) 
			{
				if(FieldObj.currentCells[i][j] != -1)
				{
					// A digit d lands in slot d-1 (0..8). Any other value that is not -1 would
					// throw here.
					SymbolCount[FieldObj.currentCells[i][j] - 1] ++;
				}
			}
		}
		resetRateAnimation();
	}

	/// <summary>
	/// Same as Initialization(DifficultTypes Diff), also gets values of timer seconds, score count and score rate from the last game
	/// </summary>
	/// <param name="Diff">Difficult type (game level)</param>
	/// <param name="sec">Timer seconds from the last game</param>
	/// <param name="scr">Score count from the last game</param>
	/// <param name="rat">Score rate from the last game</param>
	public void Initialization(DifficultTypes Diff, int sec, int scr, int rat)
	{
		//Game level 
		Difficulty = Diff;
		//Level Field
		FieldObj = gameObject.GetComponent<FieldSudoku>();
		// Timer count form last scene
		Seconds = sec;
		//Score count from last scen
		ScoreFromLastTime = Score = scr;
		ScoreBeforAnimation = scr;
		//Rate from the last scene
		RateFromLastTime = Rate = rat;
		//Next Decreasing rate time
		TimeToDecrease = Difficulty.GetDecreaseScoreRateTime();
		//Decrease time by last sene
		int temp = 0;
		int tempRate = Difficulty.GetScoreRate(); 
		// Replays the elapsed seconds on a fresh decay schedule to rebuild TimeToDecrease and the
		// seconds since the last drop. Rate itself keeps the passed-in rat. Example: interval 30,
		// start rate 3, sec 70 gives drops at 30 s and 31 s later, TimeToDecrease 31.212 and
		// Seconds 9. sec must not be negative, because the != loop would never end.
		for(int i = 0; i != Seconds; i++) {
			temp++;
			if(temp >= TimeToDecrease) 
			{
				if(tempRate > 1)
				{
					temp = 0;
					tempRate--;
					TimeToDecrease *= 1.02f;
				}
			}
		}
		Seconds = temp;
		// Update data on the screen
		ScreenUpdate();
		RateLabel.text = "x" + Rate.ToString();
		RateLabelTween.text = RateLabel.text;
		ScoreLabel.text = Score.ToString();
		for(int i = 0; i < 9; i++) 
		{
			SymbolCount[i] = 0;
		}
		for(int i = 0; i < 9; i++) 
		{
			for(int j = 0; j < 9; j++) 
			{
				if(FieldObj.currentCells[i][j] != -1)
				{
					SymbolCount[FieldObj.currentCells[i][j] - 1] ++;
				}
			}
		}
		resetRateAnimation();
	}

	//Обновляем значения секунл, если время декримента пришло и множитель больше единици -1 
	public void UpdateFromTime()
	{
		Seconds ++;
		// At Rate 1, Seconds keeps growing and only the screen refresh happens.
		if(Seconds >= TimeToDecrease)
		{
			if(Rate > 1)
			{
				Seconds = 0;
				Rate --;
				TimeToDecrease *= 1.02f;
			}
		}
		ScreenUpdate();
	}

	//Для подсчета Очков
	//одна ячейка заполнена коректно
	//квадрат заполнен коректно
	//Столбик заполнен коректно
	//Строка заполнена коректно
	//Ошибка
	public void UpdateFromField(string _event)
	{
		switch(_event)
		{
		case "One":
			// Points are multiples of the current Rate: 1 for a cell, 3 for each full row, column
			// or square, and 6 when all nine copies of a digit are placed.
			Score += Rate;
			break;
		case "Square":
			Score += 3*Rate;
			break;
		case "Column":
			Score += 3*Rate;
			break;
		case "Row":
			Score += 3*Rate;
			break;
		case "Symbol":
			Score += 6*Rate;
			break;
		case "Error":
			// A mistake costs 5 multiplier points, with a floor of 1: 7 becomes 2 and 4 becomes 1.
			// Neither the score nor the screen changes here. The label shows the new value on the
			// next ScreenUpdate.
			if(Rate > 5) 
			{
				Rate -= 5;
			}
			else 
			{
				Rate = 1;
			}
			break;
		}
	}
	//Для подсчета очков в консе игры
	public void UpdateFromEndGame(int Hints)
	{
		// The end bonus is 12×Rate. The total then grows 2% per hint and is truncated: 1000 with 5
		// hints gives 1100.
		Score += 12 * Rate;
		Score = (int)(Score * (1.0 + 0.02 * Hints));
		ScreenUpdate();
	}

	//Обновления экрана, если счет не равен показываемому, значачит начинаем анимацию
	//если множитель только что обновился значит инициализируем
	private void ScreenUpdate()
	{
		// If a count-up is still running, its label jumps to the previous target and the new count
		// starts from there. Two count-ups never overlap.
		if(ScoreBeforAnimation != Score)
		{
			//Если анимация не закончилась а нужно запустить новую
			if(IsInvoking("playScoreAnimation"))
			{
				//Отменяем повтор анимации, устанавливаем значения анимации
				CancelInvoke("playScoreAnimation");
				ScoreLabel.text = ScoreBeforAnimation.ToString("D5");
				ScoreFromLastTime = ScoreBeforAnimation;
			}
			// Tick interval is set so counting one point per tick takes about 1.7 s in total: a
			// gain of 100 ticks every 0.017 s. Medium and fast modes add 6 or 11 per tick, so
			// large gains finish sooner.
			float toInvoke =( 1.7f/((float)Score - (float)ScoreBeforAnimation));
			//Если  счет увеличелся в срединего значения
			if(Score - ScoreBeforAnimation > 600) 
			{
				speed = speedAnimation.fast;
			}
			else if(Score - ScoreBeforAnimation > 300) 
			{
				speed = speedAnimation.memium;
			}
			else 
			{
				speed = speedAnimation.slow;
			}
			ScoreBeforAnimation = Score;
			//Запускаем повтор анимации
			InvokeRepeating("playScoreAnimation", 0, toInvoke);
		}
		// Old multiplier text stays on RateLabel and fades out over 1 s. The new text on
		// RateLabelTween shrinks from double size and fades in over 1.1 s. completionAnimationRate
		// then moves it back to RateLabel.
		if(RateFromLastTime != Rate)
		{
			GameObject Lateral = RateLabel.gameObject;
			GameObject GoOne = RateLabelTween.gameObject;
			RateLabel.text = RateLabelTween.text;
			RateLabelTween.text = "x" + System.Convert.ToString(Rate);
			GoOne.SetActive(true);
			RateLabelTween.transform.localScale = localScaleRate;
			TweenScale ts = TweenScale.Begin(GoOne, 1.0f, localScaleRate);
			ts.from = localScaleRate*2.0f;
			ts.to = localScaleRate;
			RateLabelTween.alpha = 0.0f;
			TweenAlpha ta = TweenAlpha.Begin(GoOne, 1.1f, 1.0f);
			ta.eventReceiver = gameObject;
			ta.callWhenFinished = "completionAnimationRate";
			RateLabel.alpha = 1.0f;
			ta = TweenAlpha.Begin(Lateral, 1f, 0.0f);
			RateFromLastTime = Rate;
		}
	}

	//Метод меняет цыфры счета анимацией в стринг
	void playScoreAnimation()
	{
		int i = 0;
		int toChange = 0;
		if (speed == speedAnimation.fast) 
		{
			toChange = 11;
		}
		else if (speed == speedAnimation.memium) 
		{
			toChange = 6;
		}
			else 
		{
			toChange = 1;
		}

		// Counts one at a time, so a step of 11 never overshoots the target.
		while(i < toChange && ScoreFromLastTime != ScoreBeforAnimation) 
		{
			i++;
			ScoreFromLastTime ++;
			ScoreLabel.text = ScoreFromLastTime.ToString("D5");
		}
		//если последняя цифра сменилась Отменяем повтор анимации
		if(ScoreFromLastTime == ScoreBeforAnimation)
		{
			// CancelInvoke without a name stops every pending Invoke on this component, not only
			// the count-up.
			CancelInvoke();
		}
	}

	//Публичный метод для обновлении множителя после завершения анимации
	public void completionAnimationRate()
	{
		
		GameObject GoOne = RateLabelTween.gameObject;
		RateLabel.text = RateLabelTween.text;
		RateLabel.alpha = 1.0f;
		GoOne.SetActive(false);
	}

	//Метод обновляет Лейблы
	public void UpdateLable()
	{
		RateLabelTween.gameObject.SetActive(false);
		ScoreLabel.text = Score.ToString("D5");
		RateLabel.alpha = 1.0f;
		RateLabel.text = "x" + System.Convert.ToString(Rate);
	}

	//Добавляем цыфру 
	public void numberInputEvent( int Row, int Column)
	{
		// The digit must already be written to currentCells, because the cell value picks the
		// counter.
		SymbolCount[FieldObj.currentCells[Row][Column] - 1]++;
	}

	//При клике на определенную ячейку проверяем заполненность ряда, квадрата и пересечения 
	public void CheckField(int Row, int Column)
	{
		//переменная что набогово значений коректныи
		bool coorect = true;
		//прибовляем очки за коректный вид
		UpdateFromField("One");

		//проверяем ряд
		for(int i = 0; i < 9 && coorect; i++)
		{
			// Runs after a digit is placed at Row, Column. It only checks that row, column and box
			// have no empty cell (-1); it does not check that the digits are right.
			if(FieldObj.currentCells[Row][i] == -1)
			{
				coorect = false;
			}
		}
		if(coorect)
		{
			UpdateFromField("Row");
		}

		//проверяем колонку
		coorect = true;

		for(int i = 0; i < 9 && coorect; i++)
		{
			if(FieldObj.currentCells[i][Column] == -1)
			{
				coorect = false;
			}
		}
		if(coorect)
		{
			UpdateFromField("Column");
		}

		//Проверяем квадрат
		coorect = true;

		// Row - Row%3 is the first row of the 3×3 box: Row 5 gives rows 3..5. Columns work the
		// same way.
		for(int i = Row - Row%3; i < Row - Row%3 + 3 && coorect; i++)
		{
			for(int j = Column - Column%3; j < Column - Column%3 + 3 && coorect; j++)
			{
				if(FieldObj.currentCells[i][j] == -1)
				{
					coorect = false;
				}
			}
		}
		if(coorect)
		{

			UpdateFromField("Square");
		}

		//При вввведении числа если их 9 значит добавляем очки
		if (SymbolCount[FieldObj.currentCells[Row][Column]-1] == 9)
		{
			UpdateFromField("Symbol");
		}

		//обновляем экран
		ScreenUpdate();
	}
	//public методы возвращают переменные
	public int[] getSymbolCount()
	{
		// Returns the live array, not a copy, so changes by the caller affect scoring.
		return SymbolCount;
	}
	public int getScore()
	{
		return Score;
	}
	public int getRate()
	{
		return Rate;
	}
	public float getTimeToDecrease()
	{
		return TimeToDecrease;
	}

	/// <summary>
	/// Reset animation for attachment Score and Rate labels to "default values"
	/// </summary>
	private void resetRateAnimation()
	{
		//Link to method TweenAlpha and reset values
		TweenAlpha tempTween = RateLabelTween.GetComponent<TweenAlpha>();
		// The tweens exist only after the first rate change, because TweenAlpha.Begin adds them.
		// Hence the null checks.
		if(tempTween != null)
		{
			tempTween.Reset();
			tempTween.enabled = false;
			tempTween.alpha = 0f;
		}

		//Link to the RateLabel and reset values
		tempTween = RateLabel.GetComponent<TweenAlpha>();
		if(tempTween != null)
		{
			tempTween.Reset();
			tempTween.enabled = false;
			tempTween.alpha = 1f;
		}

		//if playScoreAnimation is the active then stop it
		if(IsInvoking("playScoreAnimation"))
		{
			CancelInvoke("playScoreAnimation");
		}

	}
}
