/*
 * Runs the quiz. Awake loads levels through DataController, builds store links and sets the title.
 * OnPlayButton zeroes the score, sets up a random level with SetRound, SetQuestion, SetAnswers and
 * SetCorrectAnswer in that order, then starts a coroutine counting down from 20. An answer click
 * or the countdown running out stops the timer and ends in Victory or GameOver, which score the
 * round, fill the result panel and ask UIController to animate. Reset repeats the round setup
 * without zeroing the score, so wins accumulate.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class GameController : MonoBehaviour 
{
	public AdInterstitialController m_interController;	
	public UIController m_uiController;
    public DataController m_dataController;

    public Text m_logoText;

    public Text m_timerText;
    
	public Text[] m_answers;
	public Text m_question;
	
	public Sprite m_pressedGood;
	public Sprite m_pressedBad,m_pressed;
	/// <summary>
	/// OnRateClick opens the Android link, and the Android id also keys the saved record.
	/// </summary>
	internal string _urlRateUsAn,_urlRateUsIOs;
	
	public Text m_inGameScore;	
	public Text m_scoreText;
	public Image m_resultImage;
	public Text m_resultText;	

	public Sprite[] m_resultSprites;

    /// <summary>
    /// UIController.SetRecord reads this, so it must be loaded before the record is shown.
    /// </summary>
    internal LevelsContainer xmlRead;
    private Level[] levels;
    
	/// <summary>
	/// 1-based number of the right answer, copied from the level's solution and compared against
	/// the clicked button number.
	/// </summary>
	private int correctAnswer;	
	private int currentScore;
	private int currentTime;
	private int currentRound;
    /// <summary>
    /// Counts game overs since the last interstitial; because it resets at 1, an ad is requested on
    /// every game over.
    /// </summary>
    private int inter;
	
	
	void Awake () 
	{
		xmlRead = m_dataController.LoadLevels();
        levels = xmlRead.levels;
        
        _urlRateUsAn = "https://play.google.com/store/apps/details?id=" + xmlRead.rateUsAn;
        _urlRateUsIOs = "http://itunes.com/apps/" + xmlRead.rateUsIOs;
        
        m_logoText.text = xmlRead.title.ToUpper();
    }

	public void OnPlayButton()
	{
		// Concatenation gives "SCORE : 0" for the in-game label at the start of a run.
		m_inGameScore.text = Utilidades.score + 0;
		SetRound();
		SetQuestion();
		SetAnswers();
		SetCorrectAnswer();
		SetScore(true);
		SetCounter();		
	}
	
	public void SetRound()
	{
		// Integer Random.Range excludes the upper bound, so 12 levels give indices 0 to 11; a
		// level can repeat between rounds.
		currentRound = Random.Range(0, levels.Length);
	}
		
	public void SetQuestion()
	{
		m_question.text = levels[currentRound].question;
	}
	
	public void SetAnswers()
	{
		// Loops over the UI slots, so each level needs at least m_answers.Length answers or
		// indexing throws; extra answers are ignored.
		for(int i = 0; i < m_answers.Length; i++)
		{
			m_answers[i].text = levels[currentRound].answers[i];
			// Resets each button's background to the neutral sprite left over from the previous
			// round's marking.
			m_answers[i].transform.GetComponentInParent<Image>().sprite = m_pressed;
		}
	}
	
	public void SetCorrectAnswer()
	{
		correctAnswer = levels[currentRound].solution;
	}
	
	/// <summary>
	/// pressed is the 1-based button number, hence the pressed - 1 index; both branches swap the
	/// clicked button's sprite before ending the round.
	/// </summary>
	public void OnAnswerClick(int pressed)
	{				
		if (pressed == correctAnswer)
		{
			m_answers[pressed - 1].transform.GetComponentInParent<Image>().sprite = m_pressedGood;
			Victory();
		}
		else
		{												
			m_answers[pressed - 1].transform.GetComponentInParent<Image>().sprite = m_pressedBad;
			
			GameOver(false);
		}
	}
	
	public void GameOver(bool timeOut)
	{
		StopCounter();

        inter++;

        if(inter == 1)
        {
            m_interController.ShowInterstitial();
            inter = 0;
        }

		m_uiController.UIGame(false);

		// Time-up uses result sprite 2, a wrong answer 1 and Victory 0, so m_resultSprites needs
		// three entries.
		if(timeOut)
		{
			m_resultText.text = Utilidades.timeUp;
			m_resultImage.sprite = m_resultSprites[2];
			m_scoreText.text = Utilidades.score+ currentScore.ToString();
		}
		else
		{
			m_resultText.text = Utilidades.wrong;
			m_resultImage.sprite = m_resultSprites[1];
			m_scoreText.text = Utilidades.score+ currentScore.ToString();
		}
		
		m_uiController.UIResult(false);		
	}
		
	public void Victory()
	{
		StopCounter();
		// Scoring uses currentTime as frozen by StopCounter, the seconds left when the answer
		// came.
		SetScore(false);

		m_uiController.UIGame(false);

		m_resultText.text = Utilidades.correct;
		m_resultImage.sprite = m_resultSprites[0];
		m_scoreText.text = Utilidades.score+ currentScore.ToString();
		m_inGameScore.text = Utilidades.score+ currentScore.ToString();
		
		m_uiController.UIResult(true);		
	}
	
	public void SetScore(bool isInit)
	{
		if(isInit)
		{
			currentScore = 0;
		}
		else
		{
			// Each correct answer adds 100 per remaining second: answering with 12 left adds 1200,
			// answering at 0 adds nothing.
			currentScore += 100 * currentTime;
			
			// The record key is the Android rate id plus "record", the same key
			// UIController.SetRecord reads.
			if(currentScore > PlayerPrefs.GetInt(xmlRead.rateUsAn + "record", 0))
			{
				PlayerPrefs.SetInt(xmlRead.rateUsAn + "record", currentScore);
				m_uiController.SetRecord();
			}
		}
		
		m_scoreText.text = currentScore.ToString();
	}
	
	public void SetCounter()
	{
		// Starting by name is what lets StopCoroutine("TimeCounter") stop it.
		StartCoroutine("TimeCounter");
	}
	
	public IEnumerator TimeCounter()
	{
		// Shows 20 down to 0, one per second, so GameOver(true) fires about 21 seconds after start
		// with currentTime at -1.
		currentTime = 20;
		
		while(currentTime >= 0)
		{
			m_timerText.text = currentTime.ToString();
			
			yield return new WaitForSeconds(1);
			currentTime--;
		}

        // Reached only if StopCounter did not halt the coroutine first.
        GameOver(true);
	}
	
	public void StopCounter()
	{
		StopCoroutine("TimeCounter");
	}
	
	/// <summary>
	/// Unlike OnPlayButton it keeps currentScore and leaves m_inGameScore as is, so score carries
	/// across consecutive wins.
	/// </summary>
	public void Reset()
	{
		SetRound();
		SetQuestion();
		SetAnswers();
		SetCorrectAnswer();
		SetCounter();
	}	
}
