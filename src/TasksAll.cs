using UnityEngine;

/// <summary>
/// Per-level mission texts and scene names, indexed by "SelLevel"; nothing here changes them.
/// </summary>
public class TasksAll : MonoBehaviour {
	public string[] Task1_text;
	public string[] Task2_text;
	public string[] SceneName;
}
