/*
 * Drives the main menu. On start it requests an ad and hides the lock overlays for every level the
 * saved progress has reached. It then switches between the menu, stage and loading panels. Level
 * buttons store the chosen level number in preferences and load scene index 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuController : MonoBehaviour 
{
	public GameObject AdsManager;
	public Button btn1;
	public Button btn2;
	public Button btn3;
	public Button btn4;
	public Button btn5;
	public Button btn6;
	public Button btn7;
	public Button btn8;
	public Button btn9;
	public Button btn10;
	public Button btn1L;
	public Button btn2L;
	public Button btn3L;
	public Button btn4L;
	public Button btn5L;
	public Button btn6L;
	public Button btn7L;
	public Button btn8L;
	public Button btn9L;
	public Button btn10L;
	public GameObject mainPanel;
	public GameObject stagePanel;
	public GameObject loadingPanel;

	// Use this for initialization
	void Start ()
	{
		AdsManager.GetComponent<AdsManager>().showAdNow();
		// Saved progress defaults to 1, so level 1's overlay is always hidden on a fresh install;
		// a stored value of 3 hides the overlays for levels 1 to 3.
		int levelPassed = PlayerPrefs.GetInt("levelPassed", 1);
		if(levelPassed >= 1)
		{
			btn1L.gameObject.SetActive(false);	
		}
		if(levelPassed >= 2)
		{
			btn2L.gameObject.SetActive(false);
		}
		if(levelPassed >= 3)
		{
			btn3L.gameObject.SetActive(false);
		}
		if(levelPassed >= 4)
		{
			btn4L.gameObject.SetActive(false);
		}
		if(levelPassed >= 5)
		{
			btn5L.gameObject.SetActive(false);
		}
		if(levelPassed >= 6)
		{
			btn6L.gameObject.SetActive(false);
		}
		if(levelPassed >= 7)
		{
			btn7L.gameObject.SetActive(false);
		}
		if(levelPassed >= 8)
		{
			btn8L.gameObject.SetActive(false);
		}
	}

	private void showLoading()
	{
		mainPanel.SetActive(false);
		stagePanel.SetActive(false);
		loadingPanel.SetActive(true);
	}

	private void showStages()
	{
		mainPanel.SetActive(false);
		stagePanel.SetActive(true);
		loadingPanel.SetActive(false);
	}

	public void PlayTapped()
	{
		showLoading();
		// Invoke calls showStages by its name after 5 seconds, so the loading panel stays up for
		// that time; renaming the method would break this without a compile error.
		Invoke("showStages", 5);
	}

	public void rateus()
	{
		Application.OpenURL("market://details?id=com.examplestudio.crocodile");
	}

	/// <summary>
	/// Chooses the level from the clicked button's GameObject name, from "1" to "8"; any other name
	/// shows the loading panel but loads nothing.
	/// </summary>
	public void loadLevel(GameObject btn)
	{ 
		showLoading();
		if(btn.name == "1")
		{
			PlayerPrefs.SetInt("level",1);
			// Every level loads the same scene index 1, so only the stored "level" value tells the
			// levels apart.
			Application.LoadLevel(1);
			
		}
		if(btn.name == "2")
		{
			PlayerPrefs.SetInt("level",2);
			Application.LoadLevel(1);
		}
		if(btn.name == "3")
		{
			PlayerPrefs.SetInt("level",3);
			Application.LoadLevel(1);
			
		}
		if(btn.name == "4")
		{
			PlayerPrefs.SetInt("level",4);
			Application.LoadLevel(1);
			
		}
		if(btn.name == "5")
		{
			PlayerPrefs.SetInt("level",5);
			Application.LoadLevel(1);
			
		}
		if(btn.name == "6")
		{
			PlayerPrefs.SetInt("level",6);
			Application.LoadLevel(1);
			
		}
		if(btn.name == "7")
		{
			PlayerPrefs.SetInt("level",7);
			Application.LoadLevel(1);
			
		}
		if(btn.name == "8")
		{
			PlayerPrefs.SetInt("level",8);
			Application.LoadLevel(1);
		}
	}

	// Update is called once per frame
	void Update () 
	{
	
	}
	
	public void likefacebook ()
	{
  		Application.OpenURL("https://www.facebook.com/examplestudio/");
 	}
	
	public void liketwitter ()
	{
		Application.OpenURL("https://twitter.com/ExampleStudio");
	}
}
