/*
 * Opens the Android store link GameController built from the XML rating id, regardless of
 * platform.
 */
using UnityEngine;

public class OnRateClick : MonoBehaviour 
{
    public GameController m_gameController;

    public void OnRateButtonClick()
    {
        Application.OpenURL(m_gameController._urlRateUsAn);
    }
}
