/*
 * Both directions share one coroutine. It starts an iTween scale over TRANSITION_TIME, waits that
 * long, and then chooses the delegate to call by pAppear.
 */
using UnityEngine;
using System.Collections;

namespace TallenorCommon.GlobalCommon
{
	/// <summary>
	/// Grows a panel in or shrinks it out, then raises onUIAppeared or onUIDisappeared.
	/// </summary>
	public class TallenorUITransitionPlayer : MonoBehaviour
	{
		public delegate void OnUITransitionFinished(TallenorUITransitionPlayer pPlayer);
		public OnUITransitionFinished onUIAppeared;
		public OnUITransitionFinished onUIDisappeared;
		
		private const float TRANSITION_TIME = 0.3f;
		
		public void Appear()
		{
			// Appear first sets the scale to a tenth, so the grow shows even on a panel already at
			// full size; Disappear shrinks from whatever scale the panel has.
			transform.localScale = Vector3.one * 0.1f;
			StartCoroutine(PlayTransition(Vector3.one, true));
		}
		
		public void Disappear()
		{
			StartCoroutine(PlayTransition(Vector3.one * 0.1f, false));
		}
		
		IEnumerator PlayTransition(Vector3 pScale, bool pAppear)
		{
			iTween.ScaleTo(gameObject, iTween.Hash("scale", pScale, "time", TRANSITION_TIME, "easetype", iTween.EaseType.easeOutQuad));
			yield return new WaitForSeconds(TRANSITION_TIME);
			
			// The delegate is read only after the wait, so one assigned during the transition is
			// the one called.
			OnUITransitionFinished tFinished = pAppear ? onUIAppeared : onUIDisappeared;
			if(tFinished != null)
			{
				tFinished(this);
			}
		}
	}
}
