/*
 * Plays an opponent search each time the object is enabled: its children serve as cards that flash
 * one at a time, one random card stays shown, then the reward panel animates in, followed by the
 * price and the play button. OnEnable hides those three objects, and the coroutines startAnimation
 * and delay reveal them in that order.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityStandardAssets.Utility;

public class CardsAnimation : MonoBehaviour {

    public GameObject[] OpponentCards;
    public Text SearchingText;
    public GameObject playButton;
    public GameObject loadingImage;
    public GameObject raceRewardStuff;
    public GameObject rewardPrice;
    public Animation betStuffAnimation;
    public AnimationClip betAnimationClip;

    void OnEnable()
    {
        // Rebuilt on every enable, so the cards always match the current children.
        OpponentCards = new GameObject[gameObject.transform.childCount];
        for (int i = 0; i < gameObject.transform.childCount; i++)
        {
            OpponentCards[i] = gameObject.transform.GetChild(i).gameObject;
        }
        StartSearching();
        raceRewardStuff.SetActive(false);
        rewardPrice.SetActive(false);
        playButton.SetActive(false);
    }

    void StartSearching ()
    {
        // The int overload excludes its maximum, so the cards cycle 2 or 3 times after a 2 second
        // wait.
        int repeat = Random.Range(2, 4);
        StartCoroutine(startAnimation(2,repeat));
    }

    IEnumerator startAnimation(float initialDelay , int repetitions)
    {
        yield return new WaitForSeconds(initialDelay);
        for (int j = 0; j < repetitions; j++)
        {
            for (int i = 0; i < OpponentCards.Length; i++)
            {
                OpponentCards[i].SetActive(true);

                if (SoundManager_Script._instance != null)
                {
                    SoundManager_Script._instance.buttonClickSound();
                }

                yield return new WaitForSeconds(0.1f);
                OpponentCards[i].SetActive(false);
            }
        }
        int randomOpponent = Random.Range(0, OpponentCards.Length);
        OpponentCards[randomOpponent].SetActive(true);

        loadingImage.GetComponent<AutoMoveAndRotate>().enabled = false;
        loadingImage.SetActive(false);
        BidAniamtion();
    }

    public void BidAniamtion()
    {
        raceRewardStuff.SetActive(true);
        StartCoroutine(delay());
    }

    IEnumerator delay()
    {
        betStuffAnimation.Play(betAnimationClip.name);
        // Realtime wait, so the price appears when the clip ends even if timeScale is changed.
        yield return new WaitForSecondsRealtime(betAnimationClip.length);
        rewardPrice.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        playButton.SetActive(true);
    }
}
