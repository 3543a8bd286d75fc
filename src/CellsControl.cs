using UnityEngine;

/// <summary>
/// A board cell; its row is its parent's name and its column its own name.
/// </summary>
public class CellsControl : MonoBehaviour {

    void OnClick () {
        selectCells();
    }

    public void selectCells () {
        globalVar.mySudoku.GetComponent<sudoku>().selectCell(int.Parse(transform.parent.name), int.Parse(name));
    }
}
