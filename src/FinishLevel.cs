/*
 * Outcome handlers: losing plays the background exit animation, while winning starts a fresh
 * random round and brings the game panel back in.
 */
using UnityEngine;
using UnityEngine.UI;

public class FinishLevel : MonoBehaviour 
{
	public UIController m_uiController;
	public GameController m_gameController;
    
    public void OnLose()
    {
        m_uiController.UIBackground(false);
    }

    public void OnWin()
    {
        m_gameController.Reset();
        m_uiController.UIGame(true);
    }
}
