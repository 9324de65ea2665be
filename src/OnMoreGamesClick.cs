/*
 * Button handler that opens the Google Play more-games page from Utilidades.
 */
using UnityEngine;

public class OnMoreGamesClick : MonoBehaviour 
{
	public void OnMoreGamesButtonClick()
	{
		Application.OpenURL(Utilidades.googleMoreGamesUrl);
	}
}
