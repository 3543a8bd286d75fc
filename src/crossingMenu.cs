using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Класс для построение анимации для переходов между панелями в мм
/// </summary>
public class crossingMenu : MonoBehaviour
{
	//Метод упрювления логикой анимации
	//simple - выход одной панели ввод другий
	//invert - должна выехать нижняя панель и перекроить собою верхнию в противоположную сторонну
	public enum Method
	{
		/// <summary>
		/// simple: the outgoing panel moves up half a height while the incoming one rises a full
		/// height from below. invert: the outgoing panel drops a full height while the incoming one
		/// comes down half a height from above.
		/// </summary>
		simple,
		invert
	}
	//Тип перехода
	//Панель выходит и входит новая
	//Панель выходит и заставка меню входит
	public enum Type
	{
		outAndInCrossing,
		onlyOutCrossing
	}

	public GameObject inCrossing;
	public GameObject outCrossing;
	public GameObject blockedTouch;

	public Method method;
	public Type type;

	private float _heightScene;
	public float duration = 0.5f;

	/// <summary>
	/// Список вшелишей панелей
	/// </summary>
	List<GameObject> outScreens = new List<GameObject>();

	/// <summary>
	/// Вычисление высоты сцены для анимации
	/// </summary>
	void Awake ()
	{
		// Climbs to the first ancestor named "Anchor", or to the root if none. Twice its y scale
		// is taken as the scene height: y scale 1 gives slides of 1 or 2 units.
		Transform rootAnchor = transform;
		while(rootAnchor.parent != null)
		{
			rootAnchor = rootAnchor.parent;
			if(rootAnchor.name == "Anchor")
				break; 
		}
		_heightScene = rootAnchor.localScale.y * 2.0f;

	}


	/// <summary>
	/// Выбор метода для анимации при клике
	/// </summary>
	void OnClick()
	{
		if(method == Method.simple)
		{
			if(type == Type.outAndInCrossing)
				simpleCrossing(outCrossing, inCrossing);
			else
				simpleCrossingOut(outCrossing);
		}
		else if(method == Method.invert)
		{
			if(type == Type.outAndInCrossing)
				invertCrossing(outCrossing, inCrossing);
			else
				inverseCrossingOut(outCrossing);
		} 
	}


	/// <summary>
	/// Логика анимации для переходов панелей
	/// Если ид перехода 0 - меняем панели при клике
	/// </summary>
	/// <param name="outScreen">Выходит панель</param>
	/// <param name="inScreen">Вход новая панель</param>
	protected void simpleCrossing(GameObject outScreen, GameObject inScreen) 
	{
		// Outgoing panels are recorded so returnPanel can reset them. Only those are moved back
		// and deactivated; the incoming panel stays where its tween ends.
		outScreens.Add(outScreen);
		NGUITools.SetActive(inScreen, true); 
		NGUITools.SetActive(outScreen, true);

		TweenPosition tweenOutScreen = TweenPosition.Begin(outScreen, duration, outScreen.transform.localPosition + new Vector3(0.0f, _heightScene/2, 0.0f));
		tweenOutScreen.method = UITweener.Method.EaseInOut;
		tweenOutScreen.eventReceiver = gameObject;
		// Only one tween per crossing reports completion: the outgoing one here, the incoming one
		// in invert. Both use the same duration.
		tweenOutScreen.callWhenFinished = "returnPanel";
		// The incoming panel first moves down a full height, then tweens back to where it was.
		inScreen.transform.localPosition = inScreen.transform.localPosition - new Vector3(0.0f, _heightScene, 0.0f);
		TweenPosition tweenInScreen = TweenPosition.Begin(inScreen, duration, inScreen.transform.localPosition + new Vector3(0.0f, _heightScene, 0.0f));
		tweenInScreen.method = UITweener.Method.EaseInOut;
		// TweenPosition.Begin reuses an existing component. Clearing the callback stops an old
		// "returnPanel" from firing twice.
		tweenInScreen.callWhenFinished = string.Empty;
		// Touches stay blocked and isCrossing stays true until returnPanel runs.
		blockedTouch.SetActive(true);
		globalVar.isCrossing = true;

	}

	/// <summary>
	/// Логика анимации для переходов панелей при IDTransition  = 1
	/// Панели меняються инвертируя друк друка
	/// </summary>
	/// <param name="outScreen">Выходит панель</param>
	/// <param name="inScreen">Новая панель</param>
	protected void invertCrossing(GameObject outScreen, GameObject inScreen) 
	{
		outScreens.Add(outScreen);
		NGUITools.SetActive(inScreen, true); 
		NGUITools.SetActive(outScreen, true);
		TweenPosition tweenOutScreen = TweenPosition.Begin(outScreen, duration, outScreen.transform.localPosition - new Vector3(0.0f, _heightScene, 0.0f));
		tweenOutScreen.method = UITweener.Method.EaseInOut;
		tweenOutScreen.callWhenFinished = string.Empty;
		inScreen.transform.localPosition = inScreen.transform.localPosition + new Vector3(0.0f, _heightScene/2, 0.0f);  
		TweenPosition tweenInScreen = TweenPosition.Begin(inScreen, duration, inScreen.transform.localPosition - new Vector3(0.0f, _heightScene/2, 0.0f));
		tweenInScreen.method = UITweener.Method.EaseInOut;
		tweenInScreen.eventReceiver = gameObject;
		tweenInScreen.callWhenFinished = "returnPanel";
		blockedTouch.SetActive(true);
		globalVar.isCrossing = true;
	}

	/// <summary>
	/// Same as simpleCrossing? but you just exit from main menu but don't go into other(settings, choice scene or exit) 
	/// </summary>
	/// <param name="outScreen">panel which go out</param>
	public void simpleCrossingOut(GameObject outScreen) 
	{
		outScreens.Add(outScreen);
		NGUITools.SetActive(outScreen, true);
		TweenPosition tweenOutScreen = TweenPosition.Begin(outScreen, duration, outScreen.transform.localPosition + new Vector3(0.0f, _heightScene/2, 0.0f));
		tweenOutScreen.method = UITweener.Method.EaseInOut;
		tweenOutScreen.eventReceiver = gameObject;
		tweenOutScreen.callWhenFinished = "returnPanel";
		blockedTouch.SetActive(true);
		globalVar.isCrossing = true;	
		
	}


	/// <summary>
	/// Same as invert crossing but you just exit from main menu but don't go into other(settings, choice scene or exit) 
	/// </summary>
	/// <param name="outScreen">panel which go out</param>
	public void inverseCrossingOut(GameObject outScreen) 
	{
		outScreens.Add(outScreen);
		NGUITools.SetActive(outScreen, true);
		TweenPosition tweenOutScreen = TweenPosition.Begin(outScreen, duration, outScreen.transform.localPosition - new Vector3(0.0f, _heightScene, 0.0f));
		tweenOutScreen.method = UITweener.Method.EaseInOut;
		tweenOutScreen.eventReceiver = gameObject;
		tweenOutScreen.callWhenFinished = "returnPanel";
		blockedTouch.SetActive(true);
		globalVar.isCrossing = true;	
	}


	/// <summary>
	/// Public method for returning all panels to their start position
	/// </summary>
	public void returnPanel() 
	{
		//Go by all list with panels
		for(int i = 0; i < outScreens.Count; ++i)
		{
			//Return the x value 
			outScreens [i].transform.localPosition = new Vector3(0.0f, 0.0f, outScreens [i].transform.localPosition.z);
			//Reset TweenPosition and set values of StartPosition For next Tween Start
			TweenPosition temp = outScreens[i].GetComponent<TweenPosition>();
			temp.Reset();
			// After Reset, to points at the rest position, so re-enabling the tween later does not
			// shift the panel.
			temp.to = outScreens[i].transform.localPosition;
			//And disable GameObject
			outScreens[i].SetActive(false);
		}
		//Clear the list
		outScreens.Clear();

		blockedTouch.SetActive(false);
		globalVar.isCrossing = false;
	}
}
