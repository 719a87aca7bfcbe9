// Plays the game's part on the UnityEngine stand-in: builds a small scene, calls each public call
// of ValtaLin once and prints what came back.
using System;
using UnityEngine;
using UnityEngine.UI;
using ValtaLin;

// Five cells in four columns, placed as the layout would place them; cell 2 holds a Score.
var grid = new GameObject("Grid", typeof(RectTransform)).AddComponent<GridLayoutGroup>();
for (int i = 0; i < 5; i++)
{
    var cell = (RectTransform)new GameObject("Cell " + i, typeof(RectTransform)).transform;
    cell.SetParent(grid.transform);
    cell.sizeDelta = new Vector2(100, 100);
    cell.anchoredPosition = new Vector2(i % 4 * 100, i / 4 * -100);
}
grid.transform.GetChild(2).gameObject.AddComponent<Score>();

Console.WriteLine("GetComponentInHierarchy<Score>: " + grid.GetComponentInHierarchy<Score>().name);
Console.WriteLine("GetComponentInChildren<RectTransform>(false, false): " + grid.GetComponentInChildren<RectTransform>(false, false).name);
Console.WriteLine("Vector2(1, 2).Vector3(5): " + new Vector2(1, 2).Vector3(5));

var copy = (RectTransform)new GameObject("Copy", typeof(RectTransform)).transform;
copy.SetFromOther((RectTransform)grid.transform.GetChild(4));
Console.WriteLine($"SetFromOther: {copy.anchoredPosition}, {copy.sizeDelta}");
Console.WriteLine($"Grid: {grid.GetColumnCount()} columns, {grid.GetRowCount()} rows");

Console.WriteLine("GameManager.Instance: " + GameManager.Instance.name);
var second = new GameObject().AddComponent<GameManager>();
Console.WriteLine("A second copy destroyed itself: " + (second == null));
Application.Quit();
Console.WriteLine("ShuttingDown after Application.Quit(): " + GameManager.ShuttingDown);

class Score : MonoBehaviour
{
}

class GameManager : Singleton<GameManager>
{
}
