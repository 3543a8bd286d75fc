using UnityEngine;

/// <summary>
/// Two-state toggle drawn as a slider. active 1 means on (green bar, thumb at x 100); active 0
/// means off (grey bar, thumb at x 21).
/// </summary>
public class SliderControl : MonoBehaviour
{
    public enum Trigger
    {
        OnClick,
        OnPress,
        OnRelease,
        None
    }

    //ставим по умолчанию OnPress
    public Trigger trigger = Trigger.OnPress;

    int active;

    //Если нажали или отпустили - меняем состояния слайдера
    void OnClick()
    {
        if (enabled && trigger == Trigger.OnClick)
        {
            switch_active();
        }
    }
    void OnPress(bool isPressed)
    {
        if (enabled)
        {
            if (isPressed && trigger == Trigger.OnPress || !isPressed && trigger == Trigger.OnRelease)
            {
                switch_active();
            }
        }
    }

    //В зависимости от статуса слайдера устанавливаем позицию
    //и спрайт для отоборражения под звук или мелодию или вибрацию
    private void switch_active(int zero = 0)
    {

        // With the default zero it toggles. With zero = 1 it sets off when active is 1 and on
        // otherwise.
        if (active == zero)
        {
            transform.FindChild("Foreground").GetComponent <UISprite>().spriteName = "OnGreenBar(Options)";
            transform.FindChild("Thumb").transform.localPosition = new Vector3(100.0f, -2.0f, 0.0f);
            active = 1;
            
            
        }
        else
        {
            transform.FindChild("Foreground").GetComponent<UISprite>().spriteName = "OffGrayBar(Options)";
            transform.FindChild("Thumb").transform.localPosition = new Vector3(21.0f, -2.0f, 0.0f);
            active = 0;
        }

    }
    //Метод для отдачи активнтости ,нужен только в блокировке слайдера сложности левел
    public bool getActive()
    {
        if(active == 1)
        {
           return true;
        }
        return false;
    }

    //Метод для смены активности ,нужен только в блокировке слайдера сложности левел
    public void changeActive(int variable)
    {
        
        // Forces a state instead of toggling. 1 shows on; 0 or any other value shows off and
        // stores 0.
        active = variable;
        switch_active(1);
    }
}
