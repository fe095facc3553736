/*
 * Keeps one GameCenterController alive across scene loads and forwards leaderboard calls to
 * GameCenterManager. In Awake the first instance registers itself and persists, and any later copy
 * destroys its own GameObject. SubmitScore chooses the kill-count leaderboard ID from the
 * difficulty.
 */
using System;
using UnityEngine;

public class GameCenterController : MonoBehaviour
{
	private string strWolvesComingAlpsKilledES = "com.ralvedex.WolvesComingAlpsKilledES";
	private string strWolvesComingAlpsKilledNM = "com.ralvedex.WolvesComingAlpsKilledNM";
	private string strWolvesComingAlpsKilledHD = "com.ralvedex.WolvesComingAlpsKilledHD";
	
	private string strWolvesComingAlpsAccuracyES = "com.ralvedex.WolvesComingAlpsAccuracyES";
	private string strWolvesComingAlpsAccuracyNM = "com.ralvedex.WolvesComingAlpsAccuracyNM";
	private string strWolvesComingAlpsAccuracyHD = "com.ralvedex.WolvesComingAlpsAccuracyHD";


	public static GameCenterController Instance
	{
		get; private set;
	}
	
	void Awake()
	{
		if (Instance != null && Instance != this)
			Destroy(gameObject);
		else
		{
			Instance = this;
			DontDestroyOnLoad(gameObject);
		}
	}

	// Use this for initialization
	void Start ()
	{
	}

	public void ShowLeaderBoards()
	{
		// Any exception from showing the leaderboards is caught and dropped, so the caller
		// continues as if the call succeeded.
		try
		{
			GameCenterManager.showLeaderBoards();

		}
#pragma warning disable 0168
		catch(Exception e)
		{
		}
#pragma warning restore
	}

	/// <summary>
	/// Reports Killed to the leaderboard that matches diff; a difficulty outside the three cases
	/// reports nothing.
	/// </summary>
	public void SubmitScore(DIFFICULTY diff , int Killed)
	{
		// Game Center
		switch (diff)
		{
		case DIFFICULTY.EASY:
			GameCenterManager.reportScore(Killed ,strWolvesComingAlpsKilledES);
			break;
			
		case DIFFICULTY.NORMAL:
			GameCenterManager.reportScore(Killed ,strWolvesComingAlpsKilledNM);
			break;
			
		case DIFFICULTY.HARD:
			GameCenterManager.reportScore(Killed ,strWolvesComingAlpsKilledHD);
			break;
		}
	}

}
