/*
 * Waits the given number of seconds in a coroutine on this component, then asks the
 * UIHeroEvolutionNew singleton to refresh its effect.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIHeroEvolutionNewEffect : MonoBehaviour 
{
    public void RefreshEffect_Delay(float delayTime)
    {
        StartCoroutine(DelayPlayEffect(delayTime));
    }

    private IEnumerator DelayPlayEffect(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);

        UIHeroEvolutionNew.Instance().RefreshEffect();
    }
}
