/*
 * Plays press feedback on this object's Animation: ButtonDown on pointer down, ButtonUp on
 * release, or the default clip through PlayAnimation. The component is fetched in Start, so an
 * Animation must sit on the same GameObject.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PlayButtonAnimation : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{	
	private Animation m_buttonAnimation;
	
	void Start () 
	{
		m_buttonAnimation = gameObject.GetComponent<Animation>();
	}
	
	public void PlayAnimation()
	{
		m_buttonAnimation.Play();
	}

	#region IPointerDownHandler implementation
	public void OnPointerDown (PointerEventData eventData)
	{
		// The clip must exist under this exact name on the Animation for anything to play.
		m_buttonAnimation.Play("ButtonDown");
	}
	#endregion

	#region IPointerUpHandler implementation

	public void OnPointerUp (PointerEventData eventData)
	{
		m_buttonAnimation.Play("ButtonUp");
	}

	#endregion	
}
