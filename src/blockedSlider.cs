using UnityEngine;


/// <summary>
/// Script for blocked the slider Difficult Control
/// On this object driving the script on object with SliderControl
/// </summary>
public class blockedSlider : MonoBehaviour
{
	public GameObject slider;
	bool turn;

	void OnEnable()
	{
		// Initial state comes from this object's own SliderControl, not from the slider it locks.
		turn = gameObject.GetComponent<SliderControl>().getActive();
		if (turn)
		{
			onSlider();
		}
		else
		{
			offSlider();
		}
	}

	/// <summary>
	/// Flips on press-down only, the same as SliderControl's default OnPress trigger. Both states
	/// stay in step only if that trigger is kept.
	/// </summary>
	void OnPress(bool start)
	{
		if(!start)
			return;
		turn = !turn;

		if (turn)
		{
			onSlider();
		}
		else
		{
			offSlider();
		}
	}

	//В завиисмости от банера закрыть доступ  и раскрыть
	//Если выкл - слайдер не доступен
	//менем цвет слайдера
	void offSlider()
	{
		changeColor(new Color(0.4f, 0.4f, 0.4f));
		slider.GetComponent<BoxCollider>().enabled = false;
		// Turning off also forces the locked slider off and disables its collider. It cannot be
		// switched until this one is on again.
		slider.GetComponent<SliderControl>().changeActive(0);


	}

	//если первычан все доступно
	//меняем цвет
	void onSlider()
	{
		changeColor(new Color(1f, 1f, 1f));
		slider.GetComponent<BoxCollider>().enabled = true;
	}

	//метод возвращает массив саритов и меняет у них цвет
	void changeColor(Color col)
	{
		UISprite[] temp = slider.GetComponentsInChildren<UISprite>();
		foreach( UISprite bot in temp)
		{
			bot.color = col;
		}
	}
}
