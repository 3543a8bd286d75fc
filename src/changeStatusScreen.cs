using UnityEngine;


/// <summary>
/// Скрипти элементов в мм для смены показывающий статус
/// Клиентом для дальнейших вычислений с клавитурой
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class changeStatusScreen : MonoBehaviour 
{
	//Переменнаая определяющая вид статуса для панели
	public statusGame panel = statusGame.other;
	/// <summary>
	/// Each time this panel is enabled it writes its status. The panel enabled last decides the
	/// global status.
	/// </summary>
	void OnEnable()
	{
		globalVar.stGame = panel;
	}
}
