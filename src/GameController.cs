using System;
using UnityEngine;

[Serializable]
public class GameController : MonoBehaviour
{
	/// <summary>
	/// The hunt's score. FireButton.checkHit adds 10 a deer.
	/// </summary>
	public static int score;
}
