/*
 * Drives the menu, game and result panels by activating objects and playing named animation clips.
 * Apart from UIBackground, each transition disables the EventSystem GameObject to block input,
 * then re-enables it through Invoke after a fixed delay, 0.7 s for start and result screens and
 * 0.5 s otherwise. Awake caps the frame rate, turns off multi-touch and starts a coroutine that
 * shows the main menu and saved record a frame later.
 */
using UnityEngine;
using System.Collections;

public class UIController : MonoBehaviour 
{	
	public GameController m_gameController;

    /// <summary>
    /// Seconds to wait before input is re-enabled after a transition.
    /// </summary>
    private const float _startTime = 0.7f;
    private const float _generalTime = 0.5f;

    public GameObject m_eventSystem;
    public UnityEngine.UI.Text m_recordText;
    public GameObject m_popUp;
    public GameObject m_mainMenu;
    public GameObject m_background;
    public Animation m_backgroundAnimation;
    public GameObject m_game;
    public Animation m_gameAnimation;
    public GameObject m_result;
    public Animation m_resultAnimation;



	void Awake () 
	{
		Application.targetFrameRate = 60;
		Input.multiTouchEnabled = false;

		StartCoroutine(StartGame());
	}

	private IEnumerator StartGame()
	{
		// Even a zero wait resumes on a later frame, so SetRecord reads GameController.xmlRead
		// after the scene's Awake calls have run.
		yield return new WaitForSeconds(0);
		
		UIStart();
		
		SetRecord();
	}
    
    public void UIPopUp(bool open)
    {
        DisableButtons();

        if(open) m_popUp.SetActive(true);
        else m_popUp.SetActive(false);

        // The delay lets the animation finish before clicks register; overlapping calls each
        // schedule their own EnableButtons.
        Invoke("EnableButtons",_generalTime);
    }

    
    public void OnPopUp()
    {
        Application.OpenURL(Utilidades.googleMoreGamesUrl);
    }

    public void UIStart()
    {
        DisableButtons();

        m_mainMenu.SetActive(true);
        m_background.SetActive(true);

        Invoke("EnableButtons", _startTime);
    }
    
    public void UIBackground(bool open)
    {        
        // Opening activates the game panel and plays its entry clip; closing only plays the exit
        // clip and leaves input untouched.
        if(open)
        {		
            m_game.SetActive(true);
            m_backgroundAnimation.Play("BackgroundEntry");   
        }
        else
        {
            m_backgroundAnimation.Play("BackgroundExit");
        }
    }

    public void UIGame(bool open)
	{
		DisableButtons();

		if(open)
		{
			m_game.SetActive(true);
            m_gameAnimation.Play("GameEntry");
        }
        else
        {
            // Closing plays GameExit but leaves m_game active.
            m_gameAnimation.Play("GameExit");
        }

        Invoke("EnableButtons", _generalTime);
    }
    
    public void UIResult(bool open)
    {
        DisableButtons();

        // The result panel is activated for both outcomes; open selects the pass clip, otherwise
        // the lose clip.
        m_result.SetActive(true);

        if(open)
        {
            m_resultAnimation.Play("ResultPass");
        }
        else
        {
            m_resultAnimation.Play("ResultLose");
        }

        Invoke("EnableButtons", _startTime);
    }

    public void EnableButtons()
    {
        // Toggling the whole EventSystem object stops all UI pointer events, not specific buttons.
        m_eventSystem.SetActive(true);
    }

    public void DisableButtons()
    {
        m_eventSystem.SetActive(false);
    }

    public void SetRecord()
    {
        // Reads the key GameController.SetScore writes, showing 0 when no record is saved.
        m_recordText.text = Utilidades.record + PlayerPrefs.GetInt(m_gameController.xmlRead.rateUsAn + "record", 0);
    }
}
