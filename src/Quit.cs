using UnityEngine;

/// <summary>
/// Confirm button of the quit popup. It darkens the screen, hides the popup and blocks touches,
/// then quits the application.
/// </summary>
public class Quit : MonoBehaviour
{
    //Для блокировки кнопок когда выходим из игры
    public GameObject blocedTouch;

    /// <summary>
    /// Неактивна панель чтобы статус игры обнулить в другой
    /// </summary>
    void OnDisable()
    {
        // Any way the popup closes resets the global status, so inQuitPopUp never outlives the
        // popup.
        globalVar.stGame = statusGame.other;
    }


    /// <summary>
    /// Метод для закрытия контекстной хепки Quited
    /// </summary>
    void OnClick()
    {
        //ссылка на затемняющую шторку
        Transform Shadow = transform.parent.parent.FindChild("Shadow");
        //задаем цвет затемнения как черный и  увеличиваем альфу
        Shadow.GetComponent<UISprite>().color = Color.black;
        Shadow.GetComponent<UISprite>().alpha = 1f;

        //затемняем попап
        Transform popup = transform.parent.parent.FindChild("PopUp");
        popup.GetComponent<UIPanel>().alpha = 0f;
        //ссылка на панель для блокировки тача после выходы пока происходит анимационное сжатие списка юнити
        NGUITools.SetActive(blocedTouch, true);
        // The 0.1 s delay lets the black shade and the hidden popup draw before Application.Quit
        // runs. The blocker stops taps meanwhile.
        Invoke("quit", 0.1f);
    }

    /// <summary>
    /// Strat is calling when click "Quite" button -> Register new status for global status mashine
    /// </summary>
    public void goInQuitPopUp()
    {
        globalVar.stGame = statusGame.inQuitPopUp;
    }

    /// <summary>
    /// Quit from the programm
    /// </summary>
    void quit()
    {
        Application.Quit();
    }
}
